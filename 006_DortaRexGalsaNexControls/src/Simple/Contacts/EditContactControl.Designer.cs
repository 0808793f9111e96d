namespace DortaRex.GalsaNex.Controls.Simple.Contacts
{
    partial class EditContactControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.pnlBase = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMainRight = new System.Windows.Forms.TableLayoutPanel();
            this.lblFirstName = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.txtFirstName = new Telerik.WinControls.UI.RadTextBox();
            this.lblLastName = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.txtLastName = new Telerik.WinControls.UI.RadTextBox();
            this.lblDisplayName = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.txtDisplayName = new Telerik.WinControls.UI.RadTextBox();
            this.lblDuties = new Telerik.WinControls.UI.RadLabel();
            this.cboDuties = new CustomCheckedDropDownList();
            this.chkPrimaryContact = new Telerik.WinControls.UI.RadCheckBox();
            this.lblRelationship = new Telerik.WinControls.UI.RadLabel();
            this.cboRelationship = new Telerik.WinControls.UI.RadDropDownList();
            this.lblNotes = new Telerik.WinControls.UI.RadLabel();
            this.txtNotes = new Telerik.WinControls.UI.RadTextBox();
            this.lblPrimaryWarning = new Telerik.WinControls.UI.RadLabel();
            this.lblAddress = new Telerik.WinControls.UI.RadLabel();
            this.ctlAddress = new AddressControl();
            this.lblBillingAddress = new Telerik.WinControls.UI.RadLabel();
            this.ctlBillingAddress = new AddressControl();
            this.chkSameBillingAddress = new Telerik.WinControls.UI.RadCheckBox();
            this.lblMobilePhone = new Telerik.WinControls.UI.RadLabel();
            this.edtMobilePhone = new CustomMaskedEditBox();
            this.lblHomePhone = new Telerik.WinControls.UI.RadLabel();
            this.edtHomePhone = new CustomMaskedEditBox();
            this.lblFaxPhone = new Telerik.WinControls.UI.RadLabel();
            this.edtFaxPhone = new CustomMaskedEditBox();
            this.lblWorkPhone = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.edtWorkPhone = new CustomMaskedEditBox();
            this.lblWorkPhoneExt = new Telerik.WinControls.UI.RadLabel();
            this.edtWorkPhoneExt = new CustomMaskedEditBox();
            this.lblPrimaryPhone = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.cboPrimaryPhone = new Telerik.WinControls.UI.RadDropDownList();
            this.lblEmail = new Telerik.WinControls.UI.RadLabel();
            this.txtEmail = new Telerik.WinControls.UI.RadTextBox();
            this.lblContactType = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.cboContactType = new Telerik.WinControls.UI.RadDropDownList();
            this.lblSpecialties = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.cboSpecialties = new CustomCheckedDropDownList();
            this.lblNPI = new Telerik.WinControls.UI.RadLabel();
            this.txtNPI = new Telerik.WinControls.UI.RadTextBox();
            this.lblDEA = new Telerik.WinControls.UI.RadLabel();
            this.txtDEA = new Telerik.WinControls.UI.RadTextBox();
            this.lblCompanies = new Telerik.WinControls.UI.RadLabel();
            this.cboCompanies = new CustomCheckedDropDownList();
            this.lblCompanyInfo = new Telerik.WinControls.UI.RadLabel();
            this.txtCompanyInfo = new Telerik.WinControls.UI.RadLabel();
            this.lblPrimaryCompany = new Telerik.WinControls.UI.RadLabel();
            this.cboPrimaryCompany = new Telerik.WinControls.UI.RadDropDownList();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.txtFirstName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisplayName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDuties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboRelationship)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMobilePhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtHomePhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtWorkPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtWorkPhoneExt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFaxPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPrimaryPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboContactType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSpecialties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCompanies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDEA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNPI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.pnlMainRight.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFirstName
            // 
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFirstName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFirstName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Text = "First Name:";
            this.lblFirstName.ShowAsterisk = true;
            this.lblFirstName.RelatedControl = this.txtFirstName;
            // 
            // txtFirstName
            // 
            this.txtFirstName.AutoSize = false;
            this.txtFirstName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.MaxLength = 120;
            // 
            // lblLastName
            // 
            this.lblLastName.AutoSize = true;
            this.lblLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblLastName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLastName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Text = "Last Name:";
            this.lblLastName.ShowAsterisk = true;
            this.lblLastName.RelatedControl = this.txtLastName;
            // 
            // txtLastName
            // 
            this.txtLastName.AutoSize = false;
            this.txtLastName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.MaxLength = 128;
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.AutoSize = true;
            this.lblDisplayName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDisplayName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDisplayName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Text = "Display Name:";
            this.lblDisplayName.ShowAsterisk = true;
            this.lblDisplayName.RelatedControl = this.txtDisplayName;
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.AutoSize = false;
            this.txtDisplayName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.MaxLength = 500;
            // 
            // lblNPI
            // 
            this.lblNPI.AutoSize = false;
            this.lblNPI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNPI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNPI.Name = "lblNPI";
            this.lblNPI.Text = "NPI:";
            this.lblNPI.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblNPI.Visible = false;
            // 
            // txtNPI
            // 
            this.txtNPI.AutoSize = false;
            this.txtNPI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNPI.Name = "txtNPI";
            this.txtNPI.Visible = false;
            this.txtNPI.MaxLength = 10;
            // 
            // lblDEA
            // 
            this.lblDEA.AutoSize = false;
            this.lblDEA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDEA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDEA.Name = "lblDEA";
            this.lblDEA.Text = "DEA:";
            this.lblDEA.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDEA.Visible = false;
            // 
            // txtDEA
            // 
            this.txtDEA.AutoSize = false;
            this.txtDEA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDEA.Name = "txtDEA";
            this.txtDEA.Visible = false;
            this.txtDEA.MaxLength = 20;
            // 
            // lblDuties
            // 
            this.lblDuties.AutoSize = false;
            this.lblDuties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDuties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDuties.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDuties.Name = "lblDuties";
            this.lblDuties.Text = "Duties:";
            // 
            // cboDuties
            // 
            this.cboDuties.AutoSize = true;
            this.cboDuties.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cboDuties.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboDuties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboDuties.Name = "cboDuties";
            this.cboDuties.Size = new System.Drawing.Size(200, 22);
            this.cboDuties.Multiline = true;
            this.cboDuties.MaximumSize = new System.Drawing.Size(2000, 82);
            this.cboDuties.AutoSizeItems = true;
            this.cboDuties.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;
            this.pnlMain.SetRowSpan(this.cboDuties, 2);
            // 
            // lblCompanies
            // 
            this.lblCompanies.AutoSize = false;
            this.lblCompanies.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCompanies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompanies.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCompanies.Name = "lblCompanies";
            this.lblCompanies.Text = "Company:";
            this.lblCompanies.Visible = false;
            // 
            // cboCompanies
            // 
            this.cboCompanies.AutoSize = true;
            this.cboCompanies.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cboCompanies.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboCompanies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboCompanies.Name = "cboCompanies";
            this.cboCompanies.Size = new System.Drawing.Size(200, 22);
            this.cboCompanies.Multiline = true;
            this.cboCompanies.AutoSizeItems = true;
            this.cboCompanies.MaximumSize = new System.Drawing.Size(2000, 62);
            this.cboCompanies.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;
            this.cboCompanies.Visible = false;
            this.pnlMainRight.SetRowSpan(this.cboCompanies, 2);
            this.pnlMainRight.SetColumnSpan(this.cboCompanies, 3);
            // 
            // lblPrimaryCompany
            // 
            this.lblPrimaryCompany.AutoSize = false;
            this.lblPrimaryCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPrimaryCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPrimaryCompany.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPrimaryCompany.Name = "lblCompany";
            this.lblPrimaryCompany.Text = "Primary Company:";
            this.lblPrimaryCompany.Visible = false;
            // 
            // cboPrimaryCompany
            // 
            this.cboPrimaryCompany.AutoSize = false;
            this.cboPrimaryCompany.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboPrimaryCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboPrimaryCompany.Name = "cboPrimaryCompany";
            this.cboPrimaryCompany.Size = new System.Drawing.Size(200, 22);
            this.cboPrimaryCompany.AutoSizeItems = true;
            this.cboPrimaryCompany.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;
            this.cboPrimaryCompany.Visible = false;
            this.pnlMainRight.SetColumnSpan(this.cboPrimaryCompany, 3);
            // 
            // lblCompanyInfo
            // 
            this.lblCompanyInfo.AutoSize = false;
            this.lblCompanyInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCompanyInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompanyInfo.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lblCompanyInfo.Name = "lblCompanyInfo";
            this.lblCompanyInfo.Text = "Company Information:";
            this.lblCompanyInfo.Visible = false;
            this.pnlMainRight.SetRowSpan(this.lblCompanyInfo, 2);
            // 
            // txtCompanyInfo
            // 
            this.txtCompanyInfo.AutoSize = false;
            this.txtCompanyInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCompanyInfo.Name = "txtCompanyInfo";
            this.txtCompanyInfo.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.txtCompanyInfo.Size = new System.Drawing.Size(200, 30);
            this.txtCompanyInfo.Visible = false;
            this.pnlMainRight.SetRowSpan(this.txtCompanyInfo, 2);
            this.pnlMainRight.SetColumnSpan(this.txtCompanyInfo, 3);
            // 
            // lblPrimaryWarning
            // 
            this.lblPrimaryWarning.AutoSize = false;
            this.lblPrimaryWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPrimaryWarning.ForeColor = System.Drawing.Color.DarkRed;
            this.lblPrimaryWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPrimaryWarning.TextWrap = true;
            this.lblPrimaryWarning.Name = "lblPcpWarning";
            this.lblPrimaryWarning.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lblPrimaryWarning.Visible = false;
            this.lblPrimaryWarning.Size = new System.Drawing.Size(140, 40);
            this.pnlMain.SetRowSpan(this.lblPrimaryWarning, 2);
            // 
            // chkPrimaryContact
            // 
            this.chkPrimaryContact.AutoSize = false;
            this.chkPrimaryContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkPrimaryContact.Text = "Primary Contact";
            this.chkPrimaryContact.CheckStateChanged += new System.EventHandler(this.ChkPrimaryContact_CheckStateChanged);
            // 
            // lblRelationship
            // 
            this.lblRelationship.AutoSize = false;
            this.lblRelationship.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblRelationship.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRelationship.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRelationship.Name = "lblRelationship";
            this.lblRelationship.Text = "Relationship:";
            // 
            // cboRelationship
            // 
            this.cboRelationship.AutoSize = false;
            this.cboRelationship.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboRelationship.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboRelationship.Name = "cboRelationship";
            this.cboRelationship.Size = new System.Drawing.Size(200, 22);
            this.cboRelationship.AutoSizeItems = true;
            // 
            // lblContactType
            // 
            this.lblContactType.AutoSize = true;
            this.lblContactType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblContactType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblContactType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblContactType.Name = "lblContactType";
            this.lblContactType.Text = "Type:";
            this.lblContactType.ShowAsterisk = true;
            this.lblContactType.RelatedControl = this.cboContactType;
            this.lblContactType.Visible = false;
            // 
            // cboContactType
            // 
            this.cboContactType.AutoSize = false;
            this.cboContactType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboContactType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboContactType.Name = "cboContactType";
            this.cboContactType.Size = new System.Drawing.Size(200, 22);
            this.cboContactType.AutoSizeItems = true;
            this.cboContactType.Visible = false;
            // 
            // lblSpecialties
            // 
            this.lblSpecialties.AutoSize = true;
            this.lblSpecialties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSpecialties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSpecialties.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSpecialties.Name = "lblSpecialties";
            this.lblSpecialties.Text = "Specialties:";
            this.lblSpecialties.ShowAsterisk = true;
            this.lblSpecialties.RelatedControl = this.cboSpecialties;
            this.lblSpecialties.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.lblSpecialties.Visible = false;
            // 
            // cboSpecialties
            // 
            this.cboSpecialties.AutoSize = true;
            this.cboSpecialties.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cboSpecialties.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboSpecialties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboSpecialties.Name = "cboSpecialties";
            this.cboSpecialties.Size = new System.Drawing.Size(200, 22);
            this.cboSpecialties.Multiline = true;
            this.cboSpecialties.AutoSizeItems = true;
            this.cboSpecialties.MaximumSize = new System.Drawing.Size(2000, 62);
            this.cboSpecialties.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;
            this.cboSpecialties.Visible = false;
            this.pnlMain.SetRowSpan(this.cboSpecialties, 2);
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = false;
            this.lblNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNotes.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNotes.Location = new System.Drawing.Point(13, 10);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.TabIndex = 0;
            this.lblNotes.Text = "Notes:";
            this.lblNotes.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNotes
            // 
            this.txtNotes.AutoSize = false;
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.AcceptsTab = true;
            this.txtNotes.Multiline = true;
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(359, 22);
            this.txtNotes.MaxLength = 4000;
            this.pnlMain.SetRowSpan(this.txtNotes, 2);
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = false;
            this.lblAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Text = "Address:";
            this.lblAddress.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            this.pnlMainRight.SetRowSpan(this.lblAddress, 2);
            // 
            // ctlAddress
            // 
            this.ctlAddress.AutoSize = false;
            this.ctlAddress.Margin = new System.Windows.Forms.Padding(0);
            this.ctlAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.SetColumnSpan(this.ctlAddress, 4);
            // 
            // lblBillingAddress
            // 
            this.lblBillingAddress.AutoSize = false;
            this.lblBillingAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblBillingAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBillingAddress.Name = "lblBillingAddress";
            this.lblBillingAddress.Text = "Billing Address:";
            this.lblBillingAddress.TextAlignment = System.Drawing.ContentAlignment.BottomRight;
            this.lblBillingAddress.Visible = false;
            // 
            // ctlBillingAddress
            // 
            this.ctlBillingAddress.AutoSize = false;
            this.ctlBillingAddress.Margin = new System.Windows.Forms.Padding(0);
            this.ctlBillingAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlBillingAddress.Visible = false;
            this.pnlMain.SetColumnSpan(this.ctlBillingAddress, 4);
            // 
            // chkSameBillingAddress
            // 
            this.chkSameBillingAddress.AutoSize = false;
            this.chkSameBillingAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSameBillingAddress.Text = "Billing Address is same as above";
            this.chkSameBillingAddress.Checked = true;
            this.chkSameBillingAddress.Visible = false;
            this.chkSameBillingAddress.CheckStateChanged += new System.EventHandler(this.ChkSameBillingAddress_CheckStateChanged);
            this.pnlMainRight.SetColumnSpan(this.chkSameBillingAddress, 3);
            // 
            // lblMobilePhone
            // 
            this.lblMobilePhone.AutoSize = false;
            this.lblMobilePhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMobilePhone.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMobilePhone.Location = new System.Drawing.Point(13, 10);
            this.lblMobilePhone.Name = "lblMobilePhone";
            this.lblMobilePhone.TabIndex = 0;
            this.lblMobilePhone.Text = "Mobile Phone:";
            this.lblMobilePhone.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtMobilePhone
            // 
            this.edtMobilePhone.AutoSize = false;
            this.edtMobilePhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtMobilePhone.Mask = "000-000-0000";
            this.edtMobilePhone.MaskType = Telerik.WinControls.UI.MaskType.Standard;
            this.edtMobilePhone.Name = "edtMobilePhone";
            this.edtMobilePhone.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.edtMobilePhone.Text = "___-___-____";
            this.edtMobilePhone.TextChanged += new System.EventHandler(this.Phone_TextChanged);
            this.edtMobilePhone.Tag = DortaRex.GalsaNex.Objects.Business.Enums.ContactPhoneType.Mobile;
            // 
            // lblHomePhone
            // 
            this.lblHomePhone.AutoSize = false;
            this.lblHomePhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblHomePhone.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHomePhone.Location = new System.Drawing.Point(13, 10);
            this.lblHomePhone.Name = "lblHomePhone";
            this.lblHomePhone.TabIndex = 0;
            this.lblHomePhone.Text = "Home Phone:";
            this.lblHomePhone.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtHomePhone
            // 
            this.edtHomePhone.AutoSize = false;
            this.edtHomePhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtHomePhone.Mask = "000-000-0000";
            this.edtHomePhone.MaskType = Telerik.WinControls.UI.MaskType.Standard;
            this.edtHomePhone.Name = "edtHomePhone";
            this.edtHomePhone.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.edtHomePhone.Text = "___-___-____";
            this.edtHomePhone.TextChanged += new System.EventHandler(this.Phone_TextChanged);
            this.edtHomePhone.Tag = DortaRex.GalsaNex.Objects.Business.Enums.ContactPhoneType.Home;
            // 
            // lblFaxPhone
            // 
            this.lblFaxPhone.AutoSize = false;
            this.lblFaxPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFaxPhone.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFaxPhone.Location = new System.Drawing.Point(13, 10);
            this.lblFaxPhone.Name = "lblFaxPhone";
            this.lblFaxPhone.TabIndex = 0;
            this.lblFaxPhone.Text = "Fax:";
            this.lblFaxPhone.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFaxPhone.Visible = false;
            // 
            // edtFaxPhone
            // 
            this.edtFaxPhone.AutoSize = false;
            this.edtFaxPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtFaxPhone.Mask = "000-000-0000";
            this.edtFaxPhone.MaskType = Telerik.WinControls.UI.MaskType.Standard;
            this.edtFaxPhone.Name = "edtFaxPhone";
            this.edtFaxPhone.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.edtFaxPhone.Text = "___-___-____";
            this.edtFaxPhone.TextChanged += new System.EventHandler(this.Phone_TextChanged);
            this.edtFaxPhone.Tag = DortaRex.GalsaNex.Objects.Business.Enums.ContactPhoneType.Fax;
            this.edtFaxPhone.Visible = false;
            // 
            // lblWorkPhone
            // 
            this.lblWorkPhone.AutoSize = true;
            this.lblWorkPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblWorkPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWorkPhone.Location = new System.Drawing.Point(13, 10);
            this.lblWorkPhone.Name = "lblWorkPhone";
            this.lblWorkPhone.TabIndex = 0;
            this.lblWorkPhone.Text = "Work Phone:";
            this.lblWorkPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtWorkPhone
            // 
            this.edtWorkPhone.AutoSize = false;
            this.edtWorkPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtWorkPhone.Mask = "000-000-0000";
            this.edtWorkPhone.MaskType = Telerik.WinControls.UI.MaskType.Standard;
            this.edtWorkPhone.Name = "edtWorkPhone";
            this.edtWorkPhone.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.edtWorkPhone.Text = "___-___-____";
            this.edtWorkPhone.TextChanged += new System.EventHandler(this.Phone_TextChanged);
            this.edtWorkPhone.Tag = DortaRex.GalsaNex.Objects.Business.Enums.ContactPhoneType.Work;
            // 
            // lblWorkPhoneExt
            // 
            this.lblWorkPhoneExt.AutoSize = false;
            this.lblWorkPhoneExt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblWorkPhoneExt.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblWorkPhoneExt.Location = new System.Drawing.Point(13, 10);
            this.lblWorkPhoneExt.Name = "lblWorkPhoneExt";
            this.lblWorkPhoneExt.TabIndex = 0;
            this.lblWorkPhoneExt.Text = "Ext:";
            this.lblWorkPhoneExt.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtWorkPhoneExt
            // 
            this.edtWorkPhoneExt.AutoSize = false;
            this.edtWorkPhoneExt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtWorkPhoneExt.Mask = "00000";
            this.edtWorkPhoneExt.MaskType = Telerik.WinControls.UI.MaskType.Standard;
            this.edtWorkPhoneExt.Name = "edtWorkPhoneExt";
            this.edtWorkPhoneExt.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.edtWorkPhoneExt.Text = "_____";
            // 
            // lblPrimaryPhone
            // 
            this.lblPrimaryPhone.AutoSize = true;
            this.lblPrimaryPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPrimaryPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPrimaryPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPrimaryPhone.Name = "lblPrimaryPhone";
            this.lblPrimaryPhone.Text = "Primary Phone:";
            this.lblPrimaryPhone.Visible = false;
            this.lblPrimaryPhone.ShowAsterisk = true;
            this.lblPrimaryPhone.RelatedControl = this.cboPrimaryPhone;
            // 
            // cboPrimaryPhone
            // 
            this.cboPrimaryPhone.AutoSize = false;
            this.cboPrimaryPhone.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboPrimaryPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboPrimaryPhone.Name = "cboPrimaryPhone";
            this.cboPrimaryPhone.Size = new System.Drawing.Size(200, 22);
            this.cboPrimaryPhone.AutoSizeItems = true;
            this.cboPrimaryPhone.Visible = false;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = false;
            this.lblEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblEmail.Location = new System.Drawing.Point(13, 10);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.TabIndex = 0;
            this.lblEmail.Text = "Email:";
            this.lblEmail.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEmail
            // 
            this.txtEmail.AutoSize = false;
            this.txtEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.MaxLength = 320;
            this.pnlMainRight.SetColumnSpan(this.txtEmail, 3);
            // 
            // pnlBase
            // 
            this.pnlBase.AutoSize = true;
            this.pnlBase.ColumnCount = 3;
            this.pnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.pnlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlBase.Controls.Add(this.pnlMain, 0, 0);
            this.pnlBase.Controls.Add(this.pnlMainRight, 2, 0);
            this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBase.Location = new System.Drawing.Point(0, 0);
            this.pnlBase.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.RowCount = 1;
            this.pnlBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            // 
            // pnlMain
            // 
            this.pnlMain.AutoSize = false;
            this.pnlMain.ColumnCount = 3;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.pnlMain.Controls.Add(this.lblFirstName, 0, 0);
            this.pnlMain.Controls.Add(this.txtFirstName, 1, 0);
            this.pnlMain.Controls.Add(this.lblLastName, 0, 1);
            this.pnlMain.Controls.Add(this.txtLastName, 1, 1);
            this.pnlMain.Controls.Add(this.lblDisplayName, 0, 2);
            this.pnlMain.Controls.Add(this.txtDisplayName, 1, 2);
            this.pnlMain.Controls.Add(this.lblContactType, 0, 3);
            this.pnlMain.Controls.Add(this.cboContactType, 1, 3);
            this.pnlMain.Controls.Add(this.lblSpecialties, 0, 4);
            this.pnlMain.Controls.Add(this.cboSpecialties, 1, 4);
            this.pnlMain.Controls.Add(this.lblNPI, 0, 6);
            this.pnlMain.Controls.Add(this.txtNPI, 1, 6);
            this.pnlMain.Controls.Add(this.lblDEA, 0, 7);
            this.pnlMain.Controls.Add(this.txtDEA, 1, 7);
            this.pnlMain.Controls.Add(this.lblDuties, 0, 8);
            this.pnlMain.Controls.Add(this.cboDuties, 1, 8);
            this.pnlMain.Controls.Add(this.chkPrimaryContact, 1, 10);
            this.pnlMain.Controls.Add(this.lblPrimaryWarning, 1, 11);
            this.pnlMain.Controls.Add(this.lblRelationship, 0, 13);
            this.pnlMain.Controls.Add(this.cboRelationship, 1, 13);
            this.pnlMain.Controls.Add(this.lblNotes, 0, 14);
            this.pnlMain.Controls.Add(this.txtNotes, 1, 14);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RowCount = 15;
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.TabIndex = 0;
            // 
            // pnlMainRight
            // 
            this.pnlMainRight.AutoSize = false;
            this.pnlMainRight.ColumnCount = 5;
            this.pnlMainRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.pnlMainRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMainRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.pnlMainRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.pnlMainRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.pnlMainRight.Controls.Add(this.lblCompanies, 0, 0);
            this.pnlMainRight.Controls.Add(this.cboCompanies, 1, 0);
            this.pnlMainRight.Controls.Add(this.lblPrimaryCompany, 0, 2);
            this.pnlMainRight.Controls.Add(this.cboPrimaryCompany, 1, 2);
            this.pnlMainRight.Controls.Add(this.lblCompanyInfo, 0, 3);
            this.pnlMainRight.Controls.Add(this.txtCompanyInfo, 1, 3);
            this.pnlMainRight.Controls.Add(this.lblAddress, 0, 5);
            this.pnlMainRight.Controls.Add(this.ctlAddress, 1, 5);
            this.pnlMainRight.Controls.Add(this.chkSameBillingAddress, 1, 6);
            this.pnlMainRight.Controls.Add(this.lblBillingAddress, 0, 7);
            this.pnlMainRight.Controls.Add(this.ctlBillingAddress, 1, 7);
            this.pnlMainRight.Controls.Add(this.lblMobilePhone, 0, 8);
            this.pnlMainRight.Controls.Add(this.edtMobilePhone, 1, 8);
            this.pnlMainRight.Controls.Add(this.lblHomePhone, 0, 9);
            this.pnlMainRight.Controls.Add(this.edtHomePhone, 1, 9);
            this.pnlMainRight.Controls.Add(this.lblWorkPhone, 0, 10);
            this.pnlMainRight.Controls.Add(this.edtWorkPhone, 1, 10);
            this.pnlMainRight.Controls.Add(this.lblWorkPhoneExt, 2, 10);
            this.pnlMainRight.Controls.Add(this.edtWorkPhoneExt, 3, 10);
            this.pnlMainRight.Controls.Add(this.lblFaxPhone, 0, 12);
            this.pnlMainRight.Controls.Add(this.edtFaxPhone, 1, 12);
            this.pnlMainRight.Controls.Add(this.lblPrimaryPhone, 0, 13);
            this.pnlMainRight.Controls.Add(this.cboPrimaryPhone, 1, 13);
            this.pnlMainRight.Controls.Add(this.lblEmail, 0, 14);
            this.pnlMainRight.Controls.Add(this.txtEmail, 1, 14);
            this.pnlMainRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainRight.Location = new System.Drawing.Point(0, 0);
            this.pnlMainRight.Name = "pnlMainRight";
            this.pnlMainRight.RowCount = 16;
            this.pnlMainRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMainRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMainRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMainRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMainRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMainRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMainRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMainRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMainRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMainRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMainRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMainRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMainRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMainRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMainRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMainRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            // 
            // EditContactControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Text = "EditContactDialog";
            this.Name = "EditContactControl";
            this.Margin = new System.Windows.Forms.Padding(10);
            this.Controls.Add(this.pnlBase);
            ((System.ComponentModel.ISupportInitialize)(this.txtFirstName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisplayName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDuties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboRelationship)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMobilePhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtHomePhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFaxPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtWorkPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtWorkPhoneExt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPrimaryPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboContactType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSpecialties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCompanies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDEA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.pnlMainRight.ResumeLayout(false);
            this.pnlMainRight.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlBase.ResumeLayout(false);
            this.pnlBase.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolTip ttInfo;
        private System.Windows.Forms.TableLayoutPanel pnlBase;
        private System.Windows.Forms.TableLayoutPanel pnlMain;
        private System.Windows.Forms.TableLayoutPanel pnlMainRight;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblFirstName;
        private Telerik.WinControls.UI.RadTextBox txtFirstName;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblLastName;
        private Telerik.WinControls.UI.RadTextBox txtLastName;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblDisplayName;
        private Telerik.WinControls.UI.RadTextBox txtDisplayName;
        private Telerik.WinControls.UI.RadLabel lblDuties;
        private CustomCheckedDropDownList cboDuties;
        private Telerik.WinControls.UI.RadLabel lblPrimaryWarning;
        private Telerik.WinControls.UI.RadCheckBox chkPrimaryContact;
        private Telerik.WinControls.UI.RadLabel lblRelationship;
        private Telerik.WinControls.UI.RadDropDownList cboRelationship;
        private Telerik.WinControls.UI.RadLabel lblNotes;
        private Telerik.WinControls.UI.RadTextBox txtNotes;
        private Telerik.WinControls.UI.RadLabel lblAddress;
        private Telerik.WinControls.UI.RadLabel lblBillingAddress;
        private AddressControl ctlAddress;
        private AddressControl ctlBillingAddress;
        private Telerik.WinControls.UI.RadCheckBox chkSameBillingAddress;
        private Telerik.WinControls.UI.RadLabel lblMobilePhone;
        private CustomMaskedEditBox edtMobilePhone;
        private Telerik.WinControls.UI.RadLabel lblHomePhone;
        private CustomMaskedEditBox edtHomePhone;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblWorkPhone;
        private CustomMaskedEditBox edtWorkPhone;
        private Telerik.WinControls.UI.RadLabel lblWorkPhoneExt;
        private CustomMaskedEditBox edtWorkPhoneExt;
        private Telerik.WinControls.UI.RadLabel lblFaxPhone;
        private CustomMaskedEditBox edtFaxPhone;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblPrimaryPhone;
        private Telerik.WinControls.UI.RadDropDownList cboPrimaryPhone;
        private Telerik.WinControls.UI.RadLabel lblEmail;
        private Telerik.WinControls.UI.RadTextBox txtEmail;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblContactType;
        private Telerik.WinControls.UI.RadDropDownList cboContactType;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblSpecialties;
        private CustomCheckedDropDownList cboSpecialties;
        private Telerik.WinControls.UI.RadLabel lblNPI;
        private Telerik.WinControls.UI.RadTextBox txtNPI;
        private Telerik.WinControls.UI.RadLabel lblDEA;
        private Telerik.WinControls.UI.RadTextBox txtDEA;
        private Telerik.WinControls.UI.RadLabel lblCompanies;
        private CustomCheckedDropDownList cboCompanies;
        private Telerik.WinControls.UI.RadLabel lblCompanyInfo;
        private Telerik.WinControls.UI.RadLabel txtCompanyInfo;
        private Telerik.WinControls.UI.RadLabel lblPrimaryCompany;
        private Telerik.WinControls.UI.RadDropDownList cboPrimaryCompany;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
