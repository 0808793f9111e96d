namespace DortaRex.GalsaNex.Controls.Contacts
{
    partial class DuplicateContactsInfoFrm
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
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblInstructions = new Telerik.WinControls.UI.RadLabel();
            this.cboSpecialties = new DortaRex.GalsaNex.Controls.Simple.CustomCheckedDropDownList();
            this.cboAddress1 = new Telerik.WinControls.UI.RadDropDownList();
            this.cboAddress2 = new Telerik.WinControls.UI.RadDropDownList();
            this.cboCity = new Telerik.WinControls.UI.RadDropDownList();
            this.cboMobilePhone = new Telerik.WinControls.UI.RadDropDownList();
            this.cboFax = new Telerik.WinControls.UI.RadDropDownList();
            this.cboEmail = new Telerik.WinControls.UI.RadDropDownList();
            this.lstDuplicateContacts = new Telerik.WinControls.UI.RadGridView();
            this.lblFirstName = new Telerik.WinControls.UI.RadLabel();
            this.cboFirstName = new Telerik.WinControls.UI.RadDropDownList();
            this.lblLastName = new Telerik.WinControls.UI.RadLabel();
            this.cboLastName = new Telerik.WinControls.UI.RadDropDownList();
            this.lblContactType = new Telerik.WinControls.UI.RadLabel();
            this.cboContactType = new Telerik.WinControls.UI.RadDropDownList();
            this.lblSpecialties = new Telerik.WinControls.UI.RadLabel();
            this.lblNPI = new Telerik.WinControls.UI.RadLabel();
            this.cboNPI = new Telerik.WinControls.UI.RadDropDownList();
            this.lblDEA = new Telerik.WinControls.UI.RadLabel();
            this.cboDEA = new Telerik.WinControls.UI.RadDropDownList();
            this.lblCompany = new Telerik.WinControls.UI.RadLabel();
            this.cboCompany = new Telerik.WinControls.UI.RadDropDownList();
            this.lblAddress1 = new Telerik.WinControls.UI.RadLabel();
            this.cboState = new Telerik.WinControls.UI.RadDropDownList();
            this.cboPostalCode = new Telerik.WinControls.UI.RadDropDownList();
            this.lblMobilePhone = new Telerik.WinControls.UI.RadLabel();
            this.lblWorkPhone = new Telerik.WinControls.UI.RadLabel();
            this.cboWorkPhone = new Telerik.WinControls.UI.RadDropDownList();
            this.cboWorkPhoneExt = new Telerik.WinControls.UI.RadDropDownList();
            this.lblFax = new Telerik.WinControls.UI.RadLabel();
            this.lblEmail = new Telerik.WinControls.UI.RadLabel();
            this.lblAddress2 = new Telerik.WinControls.UI.RadLabel();
            this.lblCity = new Telerik.WinControls.UI.RadLabel();
            this.lblState = new Telerik.WinControls.UI.RadLabel();
            this.lblPostalCode = new Telerik.WinControls.UI.RadLabel();
            this.lblContactsTableTitle = new Telerik.WinControls.UI.RadLabel();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblInstructions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSpecialties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAddress1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAddress2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMobilePhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstDuplicateContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstDuplicateContacts.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFirstName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFirstName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLastName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblContactType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboContactType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSpecialties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNPI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboNPI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDEA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDEA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAddress1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPostalCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMobilePhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblWorkPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboWorkPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboWorkPhoneExt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAddress2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPostalCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblContactsTableTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.ColumnCount = 6;
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 144F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.pnlMain.Controls.Add(this.lblInstructions, 0, 0);
            this.pnlMain.Controls.Add(this.lblFirstName, 0, 1);
            this.pnlMain.Controls.Add(this.cboFirstName, 1, 1);
            this.pnlMain.Controls.Add(this.lblLastName, 0, 2);
            this.pnlMain.Controls.Add(this.cboLastName, 1, 2);
            this.pnlMain.Controls.Add(this.lblContactType, 0, 3);
            this.pnlMain.Controls.Add(this.cboContactType, 1, 3);
            this.pnlMain.Controls.Add(this.lblSpecialties, 0, 4);
            this.pnlMain.Controls.Add(this.cboSpecialties, 1, 4);
            this.pnlMain.Controls.Add(this.lblNPI, 0, 6);
            this.pnlMain.Controls.Add(this.cboNPI, 1, 6);
            this.pnlMain.Controls.Add(this.lblDEA, 0, 7);
            this.pnlMain.Controls.Add(this.cboDEA, 1, 7);
            this.pnlMain.Controls.Add(this.lblCompany, 0, 8);
            this.pnlMain.Controls.Add(this.cboCompany, 1, 8);
            this.pnlMain.Controls.Add(this.lblAddress1, 3, 1);
            this.pnlMain.Controls.Add(this.cboAddress1, 4, 1);
            this.pnlMain.Controls.Add(this.cboAddress2, 4, 2);
            this.pnlMain.Controls.Add(this.cboCity, 4, 3);
            this.pnlMain.Controls.Add(this.cboState, 4, 4);
            this.pnlMain.Controls.Add(this.cboPostalCode, 5, 4);
            this.pnlMain.Controls.Add(this.lblMobilePhone, 3, 6);
            this.pnlMain.Controls.Add(this.cboMobilePhone, 4, 6);
            this.pnlMain.Controls.Add(this.lblWorkPhone, 3, 7);
            this.pnlMain.Controls.Add(this.cboWorkPhone, 4, 7);
            this.pnlMain.Controls.Add(this.cboWorkPhoneExt, 5, 7);
            this.pnlMain.Controls.Add(this.lblFax, 3, 8);
            this.pnlMain.Controls.Add(this.cboFax, 4, 8);
            this.pnlMain.Controls.Add(this.lblEmail, 3, 9);
            this.pnlMain.Controls.Add(this.cboEmail, 4, 9);
            this.pnlMain.Controls.Add(this.lstDuplicateContacts, 0, 10);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RowCount = 11;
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
            this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.pnlMain.Size = new System.Drawing.Size(750, 297);
            this.pnlMain.TabIndex = 0;
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = false;
            this.pnlMain.SetColumnSpan(this.lblInstructions, 6);
            this.lblInstructions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInstructions.Location = new System.Drawing.Point(3, 3);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(744, 18);
            this.lblInstructions.TabIndex = 0;
            this.lblInstructions.Text = "Select which information to keep.";
            // 
            // cboSpecialties
            // 
            this.cboSpecialties.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cboSpecialties.AutoSizeItems = true;
            this.cboSpecialties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboSpecialties.Location = new System.Drawing.Point(103, 111);
            this.cboSpecialties.MaximumSize = new System.Drawing.Size(2000, 62);
            this.cboSpecialties.Multiline = true;
            this.cboSpecialties.Name = "cboSpecialties";
            this.pnlMain.SetRowSpan(this.cboSpecialties, 2);
            this.cboSpecialties.Size = new System.Drawing.Size(249, 20);
            this.cboSpecialties.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;
            this.cboSpecialties.TabIndex = 8;
            // 
            // cboAddress1
            // 
            this.cboAddress1.AutoSize = false;
            this.cboAddress1.AutoSizeItems = true;
            this.pnlMain.SetColumnSpan(this.cboAddress1, 2);
            this.cboAddress1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboAddress1.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboAddress1.Location = new System.Drawing.Point(498, 27);
            this.cboAddress1.Name = "cboAddress1";
            this.cboAddress1.Size = new System.Drawing.Size(249, 22);
            this.cboAddress1.TabIndex = 16;
            // 
            // cboAddress2
            // 
            this.cboAddress2.AutoSize = false;
            this.cboAddress2.AutoSizeItems = true;
            this.pnlMain.SetColumnSpan(this.cboAddress2, 2);
            this.cboAddress2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboAddress2.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboAddress2.Location = new System.Drawing.Point(498, 55);
            this.cboAddress2.Name = "cboAddress2";
            this.cboAddress2.Size = new System.Drawing.Size(249, 22);
            this.cboAddress2.TabIndex = 17;
            // 
            // cboCity
            // 
            this.cboCity.AutoSize = false;
            this.cboCity.AutoSizeItems = true;
            this.pnlMain.SetColumnSpan(this.cboCity, 2);
            this.cboCity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboCity.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboCity.Location = new System.Drawing.Point(498, 83);
            this.cboCity.Name = "cboCity";
            this.cboCity.Size = new System.Drawing.Size(249, 22);
            this.cboCity.TabIndex = 18;
            // 
            // cboMobilePhone
            // 
            this.cboMobilePhone.AutoSize = false;
            this.cboMobilePhone.AutoSizeItems = true;
            this.pnlMain.SetColumnSpan(this.cboMobilePhone, 2);
            this.cboMobilePhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboMobilePhone.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboMobilePhone.Location = new System.Drawing.Point(498, 139);
            this.cboMobilePhone.Name = "cboMobilePhone";
            this.cboMobilePhone.Size = new System.Drawing.Size(249, 22);
            this.cboMobilePhone.TabIndex = 22;
            // 
            // cboFax
            // 
            this.cboFax.AutoSize = false;
            this.cboFax.AutoSizeItems = true;
            this.pnlMain.SetColumnSpan(this.cboFax, 2);
            this.cboFax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboFax.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboFax.Location = new System.Drawing.Point(498, 195);
            this.cboFax.Name = "cboFax";
            this.cboFax.Size = new System.Drawing.Size(249, 22);
            this.cboFax.TabIndex = 27;
            // 
            // cboEmail
            // 
            this.cboEmail.AutoSize = false;
            this.cboEmail.AutoSizeItems = true;
            this.pnlMain.SetColumnSpan(this.cboEmail, 2);
            this.cboEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboEmail.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboEmail.Location = new System.Drawing.Point(498, 223);
            this.cboEmail.Name = "cboEmail";
            this.cboEmail.Size = new System.Drawing.Size(249, 22);
            this.cboEmail.TabIndex = 29;
            // 
            // lstDuplicateContacts
            // 
            this.lstDuplicateContacts.AutoScroll = true;
            this.lstDuplicateContacts.AutoSizeRows = true;
            this.pnlMain.SetColumnSpan(this.lstDuplicateContacts, 6);
            this.lstDuplicateContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDuplicateContacts.Location = new System.Drawing.Point(3, 251);
            this.lstDuplicateContacts.MasterTemplate.AllowAddNewRow = false;
            this.lstDuplicateContacts.MasterTemplate.AllowCellContextMenu = false;
            this.lstDuplicateContacts.MasterTemplate.AllowColumnChooser = false;
            this.lstDuplicateContacts.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lstDuplicateContacts.MasterTemplate.AllowColumnReorder = false;
            this.lstDuplicateContacts.MasterTemplate.AllowDeleteRow = false;
            this.lstDuplicateContacts.MasterTemplate.AllowDragToGroup = false;
            this.lstDuplicateContacts.MasterTemplate.AllowEditRow = false;
            this.lstDuplicateContacts.MasterTemplate.AllowRowResize = false;
            this.lstDuplicateContacts.MasterTemplate.AutoExpandGroups = true;
            this.lstDuplicateContacts.MasterTemplate.AutoGenerateColumns = false;
            this.lstDuplicateContacts.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.lstDuplicateContacts.MasterTemplate.SelectionMode = Telerik.WinControls.UI.GridViewSelectionMode.FullRowSelect;
            this.lstDuplicateContacts.MasterTemplate.ShowRowHeaderColumn = false;
            this.lstDuplicateContacts.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.lstDuplicateContacts.Name = "lstDuplicateContacts";
            this.lstDuplicateContacts.ShowGroupPanel = false;
            this.lstDuplicateContacts.Size = new System.Drawing.Size(744, 43);
            this.lstDuplicateContacts.TabIndex = 30;
            // 
            // lblFirstName
            // 
            this.lblFirstName.AutoSize = false;
            this.lblFirstName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFirstName.Location = new System.Drawing.Point(3, 27);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(94, 22);
            this.lblFirstName.TabIndex = 1;
            this.lblFirstName.Text = "First Name:";
            this.lblFirstName.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboFirstName
            // 
            this.cboFirstName.AutoSize = false;
            this.cboFirstName.AutoSizeItems = true;
            this.cboFirstName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboFirstName.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboFirstName.Location = new System.Drawing.Point(103, 27);
            this.cboFirstName.Name = "cboFirstName";
            this.cboFirstName.Size = new System.Drawing.Size(249, 22);
            this.cboFirstName.TabIndex = 2;
            // 
            // lblLastName
            // 
            this.lblLastName.AutoSize = false;
            this.lblLastName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblLastName.Location = new System.Drawing.Point(3, 55);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(94, 22);
            this.lblLastName.TabIndex = 3;
            this.lblLastName.Text = "Last Name:";
            this.lblLastName.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboLastName
            // 
            this.cboLastName.AutoSize = false;
            this.cboLastName.AutoSizeItems = true;
            this.cboLastName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboLastName.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboLastName.Location = new System.Drawing.Point(103, 55);
            this.cboLastName.Name = "cboLastName";
            this.cboLastName.Size = new System.Drawing.Size(249, 22);
            this.cboLastName.TabIndex = 4;
            // 
            // lblContactType
            // 
            this.lblContactType.AutoSize = false;
            this.lblContactType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblContactType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblContactType.Location = new System.Drawing.Point(3, 83);
            this.lblContactType.Name = "lblContactType";
            this.lblContactType.Size = new System.Drawing.Size(94, 22);
            this.lblContactType.TabIndex = 5;
            this.lblContactType.Text = "Type:";
            this.lblContactType.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboContactType
            // 
            this.cboContactType.AutoSize = false;
            this.cboContactType.AutoSizeItems = true;
            this.cboContactType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboContactType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboContactType.Location = new System.Drawing.Point(103, 83);
            this.cboContactType.Name = "cboContactType";
            this.cboContactType.Size = new System.Drawing.Size(249, 22);
            this.cboContactType.TabIndex = 6;
            // 
            // lblSpecialties
            // 
            this.lblSpecialties.AutoSize = false;
            this.lblSpecialties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSpecialties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSpecialties.Location = new System.Drawing.Point(3, 111);
            this.lblSpecialties.Name = "lblSpecialties";
            this.lblSpecialties.Size = new System.Drawing.Size(94, 22);
            this.lblSpecialties.TabIndex = 7;
            this.lblSpecialties.Text = "Specialties:";
            this.lblSpecialties.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNPI
            // 
            this.lblNPI.AutoSize = false;
            this.lblNPI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNPI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNPI.Location = new System.Drawing.Point(3, 139);
            this.lblNPI.Name = "lblNPI";
            this.lblNPI.Size = new System.Drawing.Size(94, 22);
            this.lblNPI.TabIndex = 9;
            this.lblNPI.Text = "NPI:";
            this.lblNPI.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboNPI
            // 
            this.cboNPI.AutoSize = false;
            this.cboNPI.AutoSizeItems = true;
            this.cboNPI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboNPI.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboNPI.Location = new System.Drawing.Point(103, 139);
            this.cboNPI.Name = "cboNPI";
            this.cboNPI.Size = new System.Drawing.Size(249, 22);
            this.cboNPI.TabIndex = 10;
            // 
            // lblDEA
            // 
            this.lblDEA.AutoSize = false;
            this.lblDEA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDEA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDEA.Location = new System.Drawing.Point(3, 167);
            this.lblDEA.Name = "lblDEA";
            this.lblDEA.Size = new System.Drawing.Size(94, 22);
            this.lblDEA.TabIndex = 11;
            this.lblDEA.Text = "DEA:";
            this.lblDEA.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboDEA
            // 
            this.cboDEA.AutoSize = false;
            this.cboDEA.AutoSizeItems = true;
            this.cboDEA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboDEA.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboDEA.Location = new System.Drawing.Point(103, 167);
            this.cboDEA.Name = "cboDEA";
            this.cboDEA.Size = new System.Drawing.Size(249, 22);
            this.cboDEA.TabIndex = 12;
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = false;
            this.lblCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCompany.Location = new System.Drawing.Point(3, 195);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(94, 22);
            this.lblCompany.TabIndex = 13;
            this.lblCompany.Text = "Primary Company:";
            this.lblCompany.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboCompany
            // 
            this.cboCompany.AutoSize = false;
            this.cboCompany.AutoSizeItems = true;
            this.cboCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboCompany.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboCompany.Location = new System.Drawing.Point(103, 195);
            this.cboCompany.Name = "cboCompany";
            this.cboCompany.Size = new System.Drawing.Size(249, 22);
            this.cboCompany.TabIndex = 14;
            // 
            // lblAddress1
            // 
            this.lblAddress1.AutoSize = false;
            this.lblAddress1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAddress1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAddress1.Location = new System.Drawing.Point(378, 27);
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.Size = new System.Drawing.Size(114, 22);
            this.lblAddress1.TabIndex = 15;
            this.lblAddress1.Text = "Address:";
            this.lblAddress1.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboState
            // 
            this.cboState.AutoSize = false;
            this.cboState.AutoSizeItems = true;
            this.cboState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboState.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboState.Location = new System.Drawing.Point(498, 111);
            this.cboState.Name = "cboState";
            this.cboState.Size = new System.Drawing.Size(121, 22);
            this.cboState.TabIndex = 19;
            // 
            // cboPostalCode
            // 
            this.cboPostalCode.AutoSize = false;
            this.cboPostalCode.AutoSizeItems = true;
            this.cboPostalCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboPostalCode.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboPostalCode.Location = new System.Drawing.Point(625, 111);
            this.cboPostalCode.Name = "cboPostalCode";
            this.cboPostalCode.Size = new System.Drawing.Size(122, 22);
            this.cboPostalCode.TabIndex = 20;
            // 
            // lblMobilePhone
            // 
            this.lblMobilePhone.AutoSize = false;
            this.lblMobilePhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMobilePhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMobilePhone.Location = new System.Drawing.Point(378, 139);
            this.lblMobilePhone.Name = "lblMobilePhone";
            this.lblMobilePhone.Size = new System.Drawing.Size(114, 22);
            this.lblMobilePhone.TabIndex = 21;
            this.lblMobilePhone.Text = "Mobile:";
            this.lblMobilePhone.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblWorkPhone
            // 
            this.lblWorkPhone.AutoSize = false;
            this.lblWorkPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWorkPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblWorkPhone.Location = new System.Drawing.Point(378, 167);
            this.lblWorkPhone.Name = "lblWorkPhone";
            this.lblWorkPhone.Size = new System.Drawing.Size(114, 22);
            this.lblWorkPhone.TabIndex = 23;
            this.lblWorkPhone.Text = "Work:";
            this.lblWorkPhone.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboWorkPhone
            // 
            this.cboWorkPhone.AutoSize = false;
            this.cboWorkPhone.AutoSizeItems = true;
            this.cboWorkPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboWorkPhone.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboWorkPhone.Location = new System.Drawing.Point(498, 167);
            this.cboWorkPhone.Name = "cboWorkPhone";
            this.cboWorkPhone.Size = new System.Drawing.Size(121, 22);
            this.cboWorkPhone.TabIndex = 24;
            // 
            // cboWorkPhoneExt
            // 
            this.cboWorkPhoneExt.AutoSize = false;
            this.cboWorkPhoneExt.AutoSizeItems = true;
            this.cboWorkPhoneExt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboWorkPhoneExt.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboWorkPhoneExt.Location = new System.Drawing.Point(625, 167);
            this.cboWorkPhoneExt.Name = "cboWorkPhoneExt";
            this.cboWorkPhoneExt.Size = new System.Drawing.Size(122, 22);
            this.cboWorkPhoneExt.TabIndex = 25;
            // 
            // lblFax
            // 
            this.lblFax.AutoSize = false;
            this.lblFax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFax.Location = new System.Drawing.Point(378, 195);
            this.lblFax.Name = "lblFax";
            this.lblFax.Size = new System.Drawing.Size(114, 22);
            this.lblFax.TabIndex = 26;
            this.lblFax.Text = "Fax:";
            this.lblFax.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = false;
            this.lblEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblEmail.Location = new System.Drawing.Point(378, 223);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(114, 22);
            this.lblEmail.TabIndex = 28;
            this.lblEmail.Text = "Email:";
            this.lblEmail.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAddress2
            // 
            this.lblAddress2.AutoSize = false;
            this.lblAddress2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAddress2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAddress2.Location = new System.Drawing.Point(0, 0);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.Size = new System.Drawing.Size(100, 18);
            this.lblAddress2.TabIndex = 0;
            this.lblAddress2.Text = "Address2:";
            this.lblAddress2.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = false;
            this.lblCity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCity.Location = new System.Drawing.Point(0, 0);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(100, 18);
            this.lblCity.TabIndex = 0;
            this.lblCity.Text = "City:";
            this.lblCity.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblState
            // 
            this.lblState.AutoSize = false;
            this.lblState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblState.Location = new System.Drawing.Point(0, 0);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(100, 18);
            this.lblState.TabIndex = 0;
            this.lblState.Text = "State:";
            this.lblState.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPostalCode
            // 
            this.lblPostalCode.AutoSize = false;
            this.lblPostalCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPostalCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPostalCode.Location = new System.Drawing.Point(0, 0);
            this.lblPostalCode.Name = "lblPostalCode";
            this.lblPostalCode.Size = new System.Drawing.Size(100, 18);
            this.lblPostalCode.TabIndex = 0;
            this.lblPostalCode.Text = "Postal Code:";
            this.lblPostalCode.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblContactsTableTitle
            // 
            this.lblContactsTableTitle.Location = new System.Drawing.Point(0, 0);
            this.lblContactsTableTitle.Name = "lblContactsTableTitle";
            this.lblContactsTableTitle.Size = new System.Drawing.Size(100, 18);
            this.lblContactsTableTitle.TabIndex = 0;
            // 
            // DuplicateContactsInfoFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.MinimumSize = new System.Drawing.Size(650, 250);
            this.Name = "DuplicateContactsInfoFrm";
            this.Size = new System.Drawing.Size(750, 297);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblInstructions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSpecialties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAddress1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAddress2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboMobilePhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstDuplicateContacts.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstDuplicateContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFirstName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFirstName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLastName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblContactType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboContactType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSpecialties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboNPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDEA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDEA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAddress1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPostalCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMobilePhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblWorkPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboWorkPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboWorkPhoneExt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAddress2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPostalCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblContactsTableTitle)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel pnlMain;
        private Telerik.WinControls.UI.RadLabel lblInstructions;
        private Telerik.WinControls.UI.RadLabel lblFirstName;
        private Telerik.WinControls.UI.RadDropDownList cboFirstName;
        private Telerik.WinControls.UI.RadLabel lblLastName;
        private Telerik.WinControls.UI.RadDropDownList cboLastName;
        private Telerik.WinControls.UI.RadLabel lblContactType;
        private Telerik.WinControls.UI.RadDropDownList cboContactType;
        private Telerik.WinControls.UI.RadLabel lblSpecialties;
        private DortaRex.GalsaNex.Controls.Simple.CustomCheckedDropDownList cboSpecialties;
        private Telerik.WinControls.UI.RadLabel lblNPI;
        private Telerik.WinControls.UI.RadDropDownList cboNPI;
        private Telerik.WinControls.UI.RadLabel lblDEA;
        private Telerik.WinControls.UI.RadDropDownList cboDEA;
        private Telerik.WinControls.UI.RadLabel lblCompany;
        private Telerik.WinControls.UI.RadDropDownList cboCompany;
        private Telerik.WinControls.UI.RadLabel lblAddress1;
        private Telerik.WinControls.UI.RadDropDownList cboAddress1;
        private Telerik.WinControls.UI.RadLabel lblAddress2;
        private Telerik.WinControls.UI.RadDropDownList cboAddress2;
        private Telerik.WinControls.UI.RadLabel lblCity;
        private Telerik.WinControls.UI.RadDropDownList cboCity;
        private Telerik.WinControls.UI.RadLabel lblState;
        private Telerik.WinControls.UI.RadDropDownList cboState;
        private Telerik.WinControls.UI.RadLabel lblPostalCode;
        private Telerik.WinControls.UI.RadDropDownList cboPostalCode;
        private Telerik.WinControls.UI.RadLabel lblMobilePhone;
        private Telerik.WinControls.UI.RadDropDownList cboMobilePhone;
        private Telerik.WinControls.UI.RadLabel lblWorkPhone;
        private Telerik.WinControls.UI.RadDropDownList cboWorkPhone;
        private Telerik.WinControls.UI.RadDropDownList cboWorkPhoneExt;
        private Telerik.WinControls.UI.RadLabel lblFax;
        private Telerik.WinControls.UI.RadDropDownList cboFax;
        private Telerik.WinControls.UI.RadLabel lblEmail;
        private Telerik.WinControls.UI.RadDropDownList cboEmail;
        private Telerik.WinControls.UI.RadLabel lblContactsTableTitle;
        private Telerik.WinControls.UI.RadGridView lstDuplicateContacts;
    }
}
