namespace DortaRex.GalsaNex.Controls.Contacts
{
	partial class DuplicateContactsFrm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
			this.lstDuplicateContacts = new Telerik.WinControls.UI.RadGridView();
			this.lblCurrentContact = new Telerik.WinControls.UI.RadLabel();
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
			this.lblContactsTableTitle = new Telerik.WinControls.UI.RadLabel();
			this.chkNoMatchListed = new Telerik.WinControls.UI.RadCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.lstDuplicateContacts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstDuplicateContacts.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkNoMatchListed)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblCurrentContact
			// 
			this.lblCurrentContact.AutoSize = false;
			this.lblCurrentContact.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCurrentContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblCurrentContact.Name = "lblCurrentContact";
			this.lblCurrentContact.Text = "Current Contact";
			this.lblCurrentContact.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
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
			this.pnlMain.SetRowSpan(this.txtSpecialties, 2);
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
			this.txtEmail.Text = "<doctor@another-company.example>";
			this.txtEmail.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblContactsTableTitle
			// 
			this.lblContactsTableTitle.AutoSize = false;
			this.lblContactsTableTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblContactsTableTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblContactsTableTitle.Name = "lblContactsTableTitle";
			this.lblContactsTableTitle.Text = "Select one or more provider with which to merge this contact:";
			this.lblContactsTableTitle.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.pnlMain.SetColumnSpan(this.lblContactsTableTitle, 4);
			// 
			// chkNoMatchListed
			// 
			this.chkNoMatchListed.AutoSize = false;
			this.chkNoMatchListed.Dock = System.Windows.Forms.DockStyle.Right;
			this.chkNoMatchListed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.chkNoMatchListed.Size = new System.Drawing.Size(125, 18);
			this.chkNoMatchListed.Text = "No Match Listed";
			this.chkNoMatchListed.Checked = false;
			this.chkNoMatchListed.CheckStateChanged += new System.EventHandler(this.chkNoMatchListed_CheckStateChanged);
			// 
			// lstDuplicateContacts
			// 
			this.lstDuplicateContacts.AutoSize = false;
			this.lstDuplicateContacts.AutoScroll = true;
			this.lstDuplicateContacts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstDuplicateContacts.MultiSelect = false;
			this.lstDuplicateContacts.MasterTemplate.ShowRowHeaderColumn = false;
			this.lstDuplicateContacts.MasterTemplate.AutoExpandGroups = true;
			this.lstDuplicateContacts.MasterTemplate.AllowAddNewRow = false;
			this.lstDuplicateContacts.MasterTemplate.AllowDeleteRow = false;
			this.lstDuplicateContacts.MasterTemplate.AllowCellContextMenu = false;
			this.lstDuplicateContacts.MasterTemplate.AllowColumnChooser = false;
			this.lstDuplicateContacts.MasterTemplate.AllowColumnHeaderContextMenu = false;
			this.lstDuplicateContacts.MasterTemplate.AllowColumnReorder = false;
			this.lstDuplicateContacts.MasterTemplate.AllowColumnResize = true;
			this.lstDuplicateContacts.MasterTemplate.AllowDragToGroup = false;
			this.lstDuplicateContacts.MasterTemplate.AllowEditRow = true;
			this.lstDuplicateContacts.MasterTemplate.AllowRowResize = false;
			this.lstDuplicateContacts.MasterTemplate.AutoGenerateColumns = false;
			this.lstDuplicateContacts.MasterTemplate.SelectionMode = Telerik.WinControls.UI.GridViewSelectionMode.None;
			this.lstDuplicateContacts.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
			this.lstDuplicateContacts.MasterTemplate.ViewDefinition = new Telerik.WinControls.UI.TableViewDefinition();
			this.lstDuplicateContacts.Name = "lstRecords";
			this.lstDuplicateContacts.ShowGroupPanel = false;
			this.pnlMain.SetColumnSpan(this.lstDuplicateContacts, 5);
			// 
			// pnlMain
			// 
			this.pnlMain.AutoSize = false;
			this.pnlMain.ColumnCount = 5;
			this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.pnlMain.Controls.Add(this.lblCurrentContact, 0, 0);
			this.pnlMain.Controls.Add(this.lblDisplayName, 0, 1);
			this.pnlMain.Controls.Add(this.txtDisplayName, 1, 1);
			this.pnlMain.Controls.Add(this.lblContactType, 0, 2);
			this.pnlMain.Controls.Add(this.txtContactType, 1, 2);
			this.pnlMain.Controls.Add(this.lblSpecialties, 0, 3);
			this.pnlMain.Controls.Add(this.txtSpecialties, 1, 3);
			this.pnlMain.Controls.Add(this.lblNPI, 0, 5);
			this.pnlMain.Controls.Add(this.txtNPI, 1, 5);
			this.pnlMain.Controls.Add(this.lblDEA, 0, 6);
			this.pnlMain.Controls.Add(this.txtDEA, 1, 6);
			this.pnlMain.Controls.Add(this.lblCompany, 3, 1);
			this.pnlMain.Controls.Add(this.txtCompany, 4, 1);
			this.pnlMain.Controls.Add(this.lblAddress, 3, 2);
			this.pnlMain.Controls.Add(this.txtAddress, 4, 2);
			this.pnlMain.Controls.Add(this.lblMobilePhone, 3, 3);
			this.pnlMain.Controls.Add(this.txtMobilePhone, 4, 3);
			this.pnlMain.Controls.Add(this.lblWorkPhone, 3, 4);
			this.pnlMain.Controls.Add(this.txtWorkPhone, 4, 4);
			this.pnlMain.Controls.Add(this.lblFax, 3, 5);
			this.pnlMain.Controls.Add(this.txtFax, 4, 5);
			this.pnlMain.Controls.Add(this.lblEmail, 3, 6);
			this.pnlMain.Controls.Add(this.txtEmail, 4, 6);
			this.pnlMain.Controls.Add(this.lblContactsTableTitle, 0, 7);
			this.pnlMain.Controls.Add(this.chkNoMatchListed, 4, 7);
			this.pnlMain.Controls.Add(this.lstDuplicateContacts, 0, 8);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.RowCount = 9;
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
			// DuplicateContactsFrm
			// 
			this.AutoSize = false;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlMain);
			this.ClientSize = new System.Drawing.Size(750, 500);
			this.MinimumSize = new System.Drawing.Size(650, 250);
			this.Name = "DuplicateContactsFrm";
			((System.ComponentModel.ISupportInitialize)(this.lstDuplicateContacts.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lstDuplicateContacts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkNoMatchListed)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel pnlMain;
		private Telerik.WinControls.UI.RadLabel lblCurrentContact;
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
		private Telerik.WinControls.UI.RadLabel lblContactsTableTitle;
		private Telerik.WinControls.UI.RadGridView lstDuplicateContacts;
		private Telerik.WinControls.UI.RadCheckBox chkNoMatchListed;
	}
}
