namespace DortaRex.GalsaNex.Controls.Contacts {
    partial class DuplicateContactsConfirmationFrm {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel pnlMain;
        private System.Windows.Forms.TableLayoutPanel pnlNewContactInfo;
        private System.Windows.Forms.GroupBox grpNewContactInfo;
        private Telerik.WinControls.UI.RadLabel lblActions;
        private Telerik.WinControls.UI.RadLabel lblInstructions;
        private Telerik.WinControls.UI.RadLabel lblDisplayName;
        private Telerik.WinControls.UI.RadLabel txtDisplayName;
        private Telerik.WinControls.UI.RadLabel lblContactType;
        private Telerik.WinControls.UI.RadLabel txtContactType;
        private Telerik.WinControls.UI.RadLabel lblSpecialties;
        private Telerik.WinControls.UI.RadLabel txtSpecialties;
        private Telerik.WinControls.UI.RadLabel lblNPI;
        private Telerik.WinControls.UI.RadLabel txtNPI;
        private Telerik.WinControls.UI.RadLabel lblDEA;
        private Telerik.WinControls.UI.RadLabel txtDEA;
        private Telerik.WinControls.UI.RadLabel lblCompany;
        private Telerik.WinControls.UI.RadLabel txtCompany;
        private Telerik.WinControls.UI.RadLabel lblAddress;
        private Telerik.WinControls.UI.RadLabel txtAddress;
        private Telerik.WinControls.UI.RadLabel lblMobilePhone;
        private Telerik.WinControls.UI.RadLabel txtMobilePhone;
        private Telerik.WinControls.UI.RadLabel lblWorkPhone;
        private Telerik.WinControls.UI.RadLabel txtWorkPhone;
        private Telerik.WinControls.UI.RadLabel lblFax;
        private Telerik.WinControls.UI.RadLabel txtFax;
        private Telerik.WinControls.UI.RadLabel lblEmail;
        private Telerik.WinControls.UI.RadLabel txtEmail;
        private Telerik.WinControls.UI.RadLabel lblAffectedResidents;
        private Telerik.WinControls.UI.RadGridView lstAffectedResidents;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlNewContactInfo = new System.Windows.Forms.TableLayoutPanel();
            this.grpNewContactInfo = new System.Windows.Forms.GroupBox();
            this.lstAffectedResidents = new Telerik.WinControls.UI.RadGridView();
            this.lblInstructions = new Telerik.WinControls.UI.RadLabel();
            this.lblActions = new Telerik.WinControls.UI.RadLabel();
            this.lblDisplayName = new Telerik.WinControls.UI.RadLabel();
            this.txtDisplayName = new Telerik.WinControls.UI.RadLabel();
            this.lblContactType = new Telerik.WinControls.UI.RadLabel();
            this.txtContactType = new Telerik.WinControls.UI.RadLabel();
            this.lblSpecialties = new Telerik.WinControls.UI.RadLabel();
            this.txtSpecialties = new Telerik.WinControls.UI.RadLabel();
            this.lblNPI = new Telerik.WinControls.UI.RadLabel();
            this.txtNPI = new Telerik.WinControls.UI.RadLabel();
            this.lblDEA = new Telerik.WinControls.UI.RadLabel();
            this.txtDEA = new Telerik.WinControls.UI.RadLabel();
            this.lblCompany = new Telerik.WinControls.UI.RadLabel();
            this.txtCompany = new Telerik.WinControls.UI.RadLabel();
            this.lblAddress = new Telerik.WinControls.UI.RadLabel();
            this.txtAddress = new Telerik.WinControls.UI.RadLabel();
            this.lblMobilePhone = new Telerik.WinControls.UI.RadLabel();
            this.txtMobilePhone = new Telerik.WinControls.UI.RadLabel();
            this.lblWorkPhone = new Telerik.WinControls.UI.RadLabel();
            this.txtWorkPhone = new Telerik.WinControls.UI.RadLabel();
            this.lblFax = new Telerik.WinControls.UI.RadLabel();
            this.txtFax = new Telerik.WinControls.UI.RadLabel();
            this.lblEmail = new Telerik.WinControls.UI.RadLabel();
            this.txtEmail = new Telerik.WinControls.UI.RadLabel();
            this.lblAffectedResidents = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.lstAffectedResidents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstAffectedResidents.MasterTemplate)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlNewContactInfo.SuspendLayout();
            this.grpNewContactInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = false;
            this.lblInstructions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Text = "When you click \"Finish\" below, the following actions will be taken:";
            this.lblInstructions.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblActions
            // 
            this.lblActions.AutoSize = false;
            this.lblActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblActions.Size = new System.Drawing.Size(434, 55);
            this.lblActions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblActions.Name = "lblActions";
            this.lblActions.Text = "* All selected providers will be marked as \"Inactive\"\n* All notes will be kept" +
    " from ALL contacts, and you will need to adjust those later\n* A new provider w" +
    "ill be created with the following information:";
            this.lblActions.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.AutoSize = false;
            this.lblDisplayName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDisplayName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.Text = "Display Name:";
            this.lblDisplayName.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.AutoSize = false;
            this.txtDisplayName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDisplayName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Text = "<Display Name>";
            this.txtDisplayName.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = false;
            this.lblCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Text = "Primary Company:";
            this.lblCompany.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCompany
            // 
            this.txtCompany.AutoSize = false;
            this.txtCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Text = "<Another Company>";
            this.txtCompany.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblContactType
            // 
            this.lblContactType.AutoSize = false;
            this.lblContactType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblContactType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblContactType.Name = "lblContactType";
            this.lblContactType.Text = "Type:";
            this.lblContactType.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtContactType
            // 
            this.txtContactType.AutoSize = false;
            this.txtContactType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtContactType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtContactType.Name = "txtContactType";
            this.txtContactType.Text = "<Physician>";
            this.txtContactType.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = false;
            this.lblAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Text = "Address:";
            this.lblAddress.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAddress
            // 
            this.txtAddress.AutoSize = false;
            this.txtAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Text = "<Address Street City>";
            this.txtAddress.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSpecialties
            // 
            this.lblSpecialties.AutoSize = false;
            this.lblSpecialties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSpecialties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSpecialties.Name = "lblSpecialties";
            this.lblSpecialties.Text = "Specialties:";
            this.lblSpecialties.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSpecialties
            // 
            this.txtSpecialties.AutoSize = false;
            this.txtSpecialties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSpecialties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSpecialties.Name = "txtSpecialties";
            this.txtSpecialties.Text = "<Cardiologins, Family Medicine>";
            this.txtSpecialties.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.pnlNewContactInfo.SetRowSpan(this.txtSpecialties, 2);
            // 
            // lblMobilePhone
            // 
            this.lblMobilePhone.AutoSize = false;
            this.lblMobilePhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMobilePhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMobilePhone.Name = "lblMobilePhone";
            this.lblMobilePhone.Text = "Mobile:";
            this.lblMobilePhone.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMobilePhone
            // 
            this.txtMobilePhone.AutoSize = false;
            this.txtMobilePhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMobilePhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtMobilePhone.Name = "txtMobilePhone";
            this.txtMobilePhone.Text = "<987-1234-12-123>";
            this.txtMobilePhone.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNPI
            // 
            this.lblNPI.AutoSize = false;
            this.lblNPI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNPI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNPI.Name = "lblNPI";
            this.lblNPI.Text = "NPI:";
            this.lblNPI.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNPI
            // 
            this.txtNPI.AutoSize = false;
            this.txtNPI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNPI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtNPI.Name = "txtNPI";
            this.txtNPI.Text = "<1234567890>";
            this.txtNPI.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWorkPhone
            // 
            this.lblWorkPhone.AutoSize = false;
            this.lblWorkPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWorkPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblWorkPhone.Name = "lblWorkPhone";
            this.lblWorkPhone.Text = "Work:";
            this.lblWorkPhone.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWorkPhone
            // 
            this.txtWorkPhone.AutoSize = false;
            this.txtWorkPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtWorkPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtWorkPhone.Name = "txtWorkPhone";
            this.txtWorkPhone.Text = "<987-1234-12-123>";
            this.txtWorkPhone.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFax
            // 
            this.lblFax.AutoSize = false;
            this.lblFax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFax.Name = "lblFax";
            this.lblFax.Text = "Fax:";
            this.lblFax.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFax
            // 
            this.txtFax.AutoSize = false;
            this.txtFax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtFax.Name = "txtFax";
            this.txtFax.Text = "<987-1234-12-123>";
            this.txtFax.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDEA
            // 
            this.lblDEA.AutoSize = false;
            this.lblDEA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDEA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDEA.Name = "lblDEA";
            this.lblDEA.Text = "DEA:";
            this.lblDEA.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDEA
            // 
            this.txtDEA.AutoSize = false;
            this.txtDEA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDEA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtDEA.Name = "txtDEA";
            this.txtDEA.Text = "<1234567890>";
            this.txtDEA.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = false;
            this.lblEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Text = "Email:";
            this.lblEmail.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEmail
            // 
            this.txtEmail.AutoSize = false;
            this.txtEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Text = "<doctor@another_company.com>";
            this.txtEmail.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlNewContactInfo
            // 
            this.pnlNewContactInfo.AutoScroll = true;
            this.pnlNewContactInfo.AutoSize = true;
            this.pnlNewContactInfo.ColumnCount = 5;
            this.pnlNewContactInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.pnlNewContactInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlNewContactInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlNewContactInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.pnlNewContactInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlNewContactInfo.Controls.Add(this.lblDisplayName, 0, 0);
            this.pnlNewContactInfo.Controls.Add(this.txtDisplayName, 1, 0);
            this.pnlNewContactInfo.Controls.Add(this.lblCompany, 3, 0);
            this.pnlNewContactInfo.Controls.Add(this.txtCompany, 4, 0);
            this.pnlNewContactInfo.Controls.Add(this.lblContactType, 0, 1);
            this.pnlNewContactInfo.Controls.Add(this.txtContactType, 1, 1);
            this.pnlNewContactInfo.Controls.Add(this.lblAddress, 3, 1);
            this.pnlNewContactInfo.Controls.Add(this.txtAddress, 4, 1);
            this.pnlNewContactInfo.Controls.Add(this.lblSpecialties, 0, 2);
            this.pnlNewContactInfo.Controls.Add(this.txtSpecialties, 1, 2);
            this.pnlNewContactInfo.Controls.Add(this.lblMobilePhone, 3, 2);
            this.pnlNewContactInfo.Controls.Add(this.txtMobilePhone, 4, 2);
            this.pnlNewContactInfo.Controls.Add(this.lblWorkPhone, 3, 3);
            this.pnlNewContactInfo.Controls.Add(this.txtWorkPhone, 4, 3);
            this.pnlNewContactInfo.Controls.Add(this.lblNPI, 0, 4);
            this.pnlNewContactInfo.Controls.Add(this.txtNPI, 1, 4);
            this.pnlNewContactInfo.Controls.Add(this.lblFax, 3, 4);
            this.pnlNewContactInfo.Controls.Add(this.txtFax, 4, 4);
            this.pnlNewContactInfo.Controls.Add(this.lblDEA, 0, 5);
            this.pnlNewContactInfo.Controls.Add(this.txtDEA, 1, 5);
            this.pnlNewContactInfo.Controls.Add(this.lblEmail, 3, 5);
            this.pnlNewContactInfo.Controls.Add(this.txtEmail, 4, 5);
            this.pnlNewContactInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNewContactInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlNewContactInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlNewContactInfo.MinimumSize = new System.Drawing.Size(650, 0);
            this.pnlNewContactInfo.Name = "pnlNewContactInfo";
            this.pnlNewContactInfo.RowCount = 7;
            this.pnlNewContactInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlNewContactInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlNewContactInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlNewContactInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlNewContactInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlNewContactInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlNewContactInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlNewContactInfo.TabIndex = 1;
            // 
            // grpNewContactInfo
            // 
            this.grpNewContactInfo.Controls.Add(this.pnlNewContactInfo);
            this.grpNewContactInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpNewContactInfo.Location = new System.Drawing.Point(0, 0);
            this.grpNewContactInfo.Name = "grpNewContactInfo";
            this.grpNewContactInfo.MinimumSize = new System.Drawing.Size(0, 175);
            this.grpNewContactInfo.TabIndex = 5;
            this.grpNewContactInfo.TabStop = false;
            this.grpNewContactInfo.Text = "";
            // 
            // lblAffectedResidents
            // 
            this.lblAffectedResidents.AutoSize = false;
            this.lblAffectedResidents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAffectedResidents.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAffectedResidents.Name = "lblAffectedResidents";
            this.lblAffectedResidents.Text = "* That new provider will be associated with the following residents:";
            this.lblAffectedResidents.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstAffectedResidents
            // 
            this.lstAffectedResidents.AutoScroll = true;
            this.lstAffectedResidents.AutoSize = false;
            this.lstAffectedResidents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstAffectedResidents.MultiSelect = false;
            this.lstAffectedResidents.MasterTemplate.ShowRowHeaderColumn = false;
            this.lstAffectedResidents.MasterTemplate.AutoExpandGroups = true;
            this.lstAffectedResidents.MasterTemplate.AllowAddNewRow = false;
            this.lstAffectedResidents.MasterTemplate.AllowDeleteRow = false;
            this.lstAffectedResidents.MasterTemplate.AllowCellContextMenu = false;
            this.lstAffectedResidents.MasterTemplate.AllowColumnChooser = false;
            this.lstAffectedResidents.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lstAffectedResidents.MasterTemplate.AllowColumnReorder = false;
            this.lstAffectedResidents.MasterTemplate.AllowColumnResize = true;
            this.lstAffectedResidents.MasterTemplate.AllowDragToGroup = false;
            this.lstAffectedResidents.MasterTemplate.AllowEditRow = true;
            this.lstAffectedResidents.MasterTemplate.AllowRowResize = false;
            this.lstAffectedResidents.MasterTemplate.AutoGenerateColumns = false;
            this.lstAffectedResidents.MasterTemplate.SelectionMode = Telerik.WinControls.UI.GridViewSelectionMode.FullRowSelect;
            this.lstAffectedResidents.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.lstAffectedResidents.MasterTemplate.ViewDefinition = new Telerik.WinControls.UI.TableViewDefinition();
            this.lstAffectedResidents.Name = "lstAffectedResidents";
            this.lstAffectedResidents.ShowGroupPanel = false;
            // 
            // pnlMain
            // 
            this.pnlMain.AutoSize = false;
            this.pnlMain.ColumnCount = 1;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlMain.Controls.Add(this.lblInstructions, 0, 0);
            this.pnlMain.Controls.Add(this.lblActions, 0, 1);
            this.pnlMain.Controls.Add(this.grpNewContactInfo, 0, 2);
            this.pnlMain.Controls.Add(this.lblAffectedResidents, 0, 3);
            this.pnlMain.Controls.Add(this.lstAffectedResidents, 0, 4);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RowCount = 6;
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlMain.TabIndex = 0;
            // 
            // DuplicateContactsConfirmationFrm
            // 
            this.AutoSize = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.ClientSize = new System.Drawing.Size(750, 500);
            this.MinimumSize = new System.Drawing.Size(650, 250);
            this.Name = "DuplicateContactsConfirmationFrm";
            ((System.ComponentModel.ISupportInitialize)(this.lstAffectedResidents.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstAffectedResidents)).EndInit();
            this.pnlNewContactInfo.ResumeLayout(false);
            this.pnlNewContactInfo.PerformLayout();
            this.grpNewContactInfo.ResumeLayout(false);
            this.grpNewContactInfo.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
