namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    partial class DocumentAttachmentsControl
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
			Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.btnNew = new Telerik.WinControls.UI.RadButton();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.grdDocuments = new Telerik.WinControls.UI.RadGridView();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnOpen = new Telerik.WinControls.UI.RadButton();
            this.btnScan = new Telerik.WinControls.UI.RadButton();
            this.cmbDocumentType = new System.Windows.Forms.ComboBox();
            this.lblType = new Telerik.WinControls.UI.RadLabel();
            this.lblTitle = new Telerik.WinControls.UI.RadLabel();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblDescription = new Telerik.WinControls.UI.RadLabel();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.pnlLowerEditArea = new System.Windows.Forms.Panel();
            this.btnDownload = new Telerik.WinControls.UI.RadButton();
            this.lblFileName = new System.Windows.Forms.Label();
            this._lblFile = new System.Windows.Forms.Label();
            this.lblScanStatus = new System.Windows.Forms.Label();
            this.txtScanStatus = new System.Windows.Forms.Label();
            this.pnlOrderList = new System.Windows.Forms.Panel();
            this.btnEditOrders = new Telerik.WinControls.UI.RadButton();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.lstOrders = new System.Windows.Forms.ListBox();
            this.lblLastUpdated = new System.Windows.Forms.Label();
            this.lblCreatedBy = new System.Windows.Forms.Label();
            this._lblUpdated = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPrint = new Telerik.WinControls.UI.RadButton();
            this.btnView = new Telerik.WinControls.UI.RadButton();
            this.pnlTopList = new System.Windows.Forms.Panel();
            this._lblTitle = new System.Windows.Forms.Label();
            this.pnlBottomButtons = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.btnNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDocuments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnScan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDescription)).BeginInit();
            this.pnlLowerEditArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownload)).BeginInit();
            this.pnlOrderList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnView)).BeginInit();
            this.pnlTopList.SuspendLayout();
            this.pnlBottomButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Location = new System.Drawing.Point(617, 3);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(81, 24);
            this.btnNew.TabIndex = 36;
            this.btnNew.Text = "Add";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Enabled = false;
            this.btnDelete.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.delete3;
            this.btnDelete.Location = new System.Drawing.Point(585, 189);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(107, 26);
            this.btnDelete.TabIndex = 37;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // grdDocuments
            // 
            this.grdDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // grdDocuments
            // 
            this.grdDocuments.Location = new System.Drawing.Point(6, 30);
            // 
            // grdDocuments.MasterTemplate
            // 
            this.grdDocuments.MasterTemplate.AllowAddNewRow = false;
            this.grdDocuments.MasterTemplate.AllowDeleteRow = false;
            this.grdDocuments.MasterTemplate.AllowEditRow = false;
            this.grdDocuments.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdDocuments.MasterTemplate.EnableGrouping = false;
            this.grdDocuments.MasterTemplate.ShowFilteringRow = false;
			this.grdDocuments.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdDocuments.Name = "grdDocuments";
            this.grdDocuments.ShowGroupPanel = false;
            this.grdDocuments.Size = new System.Drawing.Size(693, 235);
            this.grdDocuments.TabIndex = 2;
            this.grdDocuments.SelectionChanged += new System.EventHandler(this.lvwAttachedDocuments_SelectionChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Location = new System.Drawing.Point(519, 9);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(84, 22);
            this.btnSave.TabIndex = 22;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Enabled = false;
            this.btnCancel.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Location = new System.Drawing.Point(609, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 22);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpen.Enabled = false;
            this.btnOpen.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.folder_open;
            this.btnOpen.Location = new System.Drawing.Point(585, 87);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.btnOpen.Size = new System.Drawing.Size(54, 26);
            this.btnOpen.TabIndex = 16;
            this.btnOpen.Text = "Select File...";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnScan
            // 
            this.btnScan.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnScan.Location = new System.Drawing.Point(442, 46);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(120, 41);
            this.btnScan.TabIndex = 17;
            this.btnScan.Visible = false;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // cmbDocumentType
            // 
            this.cmbDocumentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDocumentType.FormattingEnabled = true;
            this.cmbDocumentType.Location = new System.Drawing.Point(96, 66);
            this.cmbDocumentType.Name = "cmbDocumentType";
            this.cmbDocumentType.Size = new System.Drawing.Size(136, 21);
            this.cmbDocumentType.TabIndex = 7;
            this.cmbDocumentType.SelectedIndexChanged += new System.EventHandler(this.cmbDocumentType_SelectedIndexChanged);
            this.cmbDocumentType.TextChanged += new System.EventHandler(this.cmbDocumentType_TextChanged);
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(14, 66);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(33, 18);
            this.lblType.TabIndex = 5;
            this.lblType.Text = "Type:";
            this.lblType.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(14, 93);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(30, 18);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "Title:";
            this.lblTitle.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(96, 119);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(483, 56);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // txtTitle
            // 
            this.txtTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTitle.Location = new System.Drawing.Point(96, 93);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(483, 20);
            this.txtTitle.TabIndex = 2;
            this.txtTitle.TextChanged += new System.EventHandler(this.txtTitle_TextChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(15, 119);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(66, 18);
            this.lblDescription.TabIndex = 3;
            this.lblDescription.Text = "Description:";
            this.lblDescription.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printDocument;
            this.printDialog.UseEXDialog = true;
            // 
            // pnlLowerEditArea
            // 
            this.pnlLowerEditArea.Controls.Add(this.btnDownload);
            this.pnlLowerEditArea.Controls.Add(this.lblFileName);
            this.pnlLowerEditArea.Controls.Add(this._lblFile);
            this.pnlLowerEditArea.Controls.Add(this.lblScanStatus);
            this.pnlLowerEditArea.Controls.Add(this.txtScanStatus);
            this.pnlLowerEditArea.Controls.Add(this.pnlOrderList);
            this.pnlLowerEditArea.Controls.Add(this.lblLastUpdated);
            this.pnlLowerEditArea.Controls.Add(this.lblCreatedBy);
            this.pnlLowerEditArea.Controls.Add(this._lblUpdated);
            this.pnlLowerEditArea.Controls.Add(this.label1);
            this.pnlLowerEditArea.Controls.Add(this.cmbDocumentType);
            this.pnlLowerEditArea.Controls.Add(this.btnDelete);
            this.pnlLowerEditArea.Controls.Add(this.lblType);
            this.pnlLowerEditArea.Controls.Add(this.btnPrint);
            this.pnlLowerEditArea.Controls.Add(this.btnView);
            this.pnlLowerEditArea.Controls.Add(this.btnOpen);
            this.pnlLowerEditArea.Controls.Add(this.lblTitle);
            this.pnlLowerEditArea.Controls.Add(this.txtDescription);
            this.pnlLowerEditArea.Controls.Add(this.btnScan);
            this.pnlLowerEditArea.Controls.Add(this.txtTitle);
            this.pnlLowerEditArea.Controls.Add(this.lblDescription);
            this.pnlLowerEditArea.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLowerEditArea.Location = new System.Drawing.Point(0, 265);
            this.pnlLowerEditArea.Name = "pnlLowerEditArea";
            this.pnlLowerEditArea.Size = new System.Drawing.Size(705, 235);
            this.pnlLowerEditArea.TabIndex = 1;
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.Enabled = false;
            this.btnDownload.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_download;
            this.btnDownload.Location = new System.Drawing.Point(640, 87);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.btnDownload.Size = new System.Drawing.Size(52, 26);
            this.btnDownload.TabIndex = 17;
            this.btnDownload.Text = "Download...";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileName.Location = new System.Drawing.Point(420, 19);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(47, 13);
            this.lblFileName.TabIndex = 47;
            this.lblFileName.Text = "          ";
            // 
            // _lblFile
            // 
            this._lblFile.AutoSize = true;
            this._lblFile.Location = new System.Drawing.Point(348, 19);
            this._lblFile.Name = "_lblFile";
            this._lblFile.Size = new System.Drawing.Size(57, 13);
            this._lblFile.TabIndex = 46;
            this._lblFile.Text = "File Name:";
            // 
            // lblScanStatus
            // 
            this.lblScanStatus.AutoSize = true;
            this.lblScanStatus.Location = new System.Drawing.Point(348, 42);
            this.lblScanStatus.Name = "lblScanStatus";
            this.lblScanStatus.Size = new System.Drawing.Size(57, 13);
            this.lblScanStatus.Text = "Scan Status:";
            // 
            // txtScanStatus
            // 
            this.txtScanStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtScanStatus.AutoEllipsis = true;
            this.txtScanStatus.AutoSize = false;
            this.txtScanStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtScanStatus.Location = new System.Drawing.Point(420, 42);
            this.txtScanStatus.Name = "txtScanStatus";
            this.txtScanStatus.Size = new System.Drawing.Size(272, 40);
            this.txtScanStatus.Text = "< Status >";
            this.txtScanStatus.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // pnlOrderList
            // 
            this.pnlOrderList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOrderList.Controls.Add(this.btnEditOrders);
            this.pnlOrderList.Controls.Add(this.radLabel1);
            this.pnlOrderList.Controls.Add(this.lstOrders);
            this.pnlOrderList.Location = new System.Drawing.Point(8, 176);
            this.pnlOrderList.Name = "pnlOrderList";
            this.pnlOrderList.Size = new System.Drawing.Size(571, 53);
            this.pnlOrderList.TabIndex = 45;
            // 
            // btnEditOrders
            // 
            this.btnEditOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditOrders.Location = new System.Drawing.Point(528, 6);
            this.btnEditOrders.Name = "btnEditOrders";
            this.btnEditOrders.Size = new System.Drawing.Size(26, 25);
            this.btnEditOrders.TabIndex = 44;
            this.btnEditOrders.Text = "...";
            this.btnEditOrders.Click += new System.EventHandler(this.btnEditOrders_Click);
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(9, 13);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(42, 18);
            this.radLabel1.TabIndex = 42;
            this.radLabel1.Text = "Orders:";
            this.radLabel1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstOrders
            // 
            this.lstOrders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstOrders.FormattingEnabled = true;
            this.lstOrders.Location = new System.Drawing.Point(88, 6);
            this.lstOrders.Name = "lstOrders";
            this.lstOrders.Size = new System.Drawing.Size(434, 43);
            this.lstOrders.TabIndex = 43;
            // 
            // lblLastUpdated
            // 
            this.lblLastUpdated.AutoSize = true;
            this.lblLastUpdated.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastUpdated.Location = new System.Drawing.Point(93, 42);
            this.lblLastUpdated.Name = "lblLastUpdated";
            this.lblLastUpdated.Size = new System.Drawing.Size(47, 13);
            this.lblLastUpdated.TabIndex = 41;
            this.lblLastUpdated.Text = "          ";
            this.lblLastUpdated.Visible = false;
            // 
            // lblCreatedBy
            // 
            this.lblCreatedBy.AutoSize = true;
            this.lblCreatedBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreatedBy.Location = new System.Drawing.Point(93, 19);
            this.lblCreatedBy.Name = "lblCreatedBy";
            this.lblCreatedBy.Size = new System.Drawing.Size(47, 13);
            this.lblCreatedBy.TabIndex = 40;
            this.lblCreatedBy.Text = "          ";
            // 
            // _lblUpdated
            // 
            this._lblUpdated.AutoSize = true;
            this._lblUpdated.Location = new System.Drawing.Point(14, 42);
            this._lblUpdated.Name = "_lblUpdated";
            this._lblUpdated.Size = new System.Drawing.Size(54, 13);
            this._lblUpdated.TabIndex = 39;
            this._lblUpdated.Text = "Updated: ";
            this._lblUpdated.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 38;
            this.label1.Text = "Created:";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Enabled = false;
            this.btnPrint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.Location = new System.Drawing.Point(585, 151);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.btnPrint.Size = new System.Drawing.Size(107, 26);
            this.btnPrint.TabIndex = 16;
            this.btnPrint.Text = "Print...";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnView
            // 
            this.btnView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnView.Enabled = false;
            this.btnView.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.file_preview;
            this.btnView.Location = new System.Drawing.Point(585, 119);
            this.btnView.Name = "btnView";
            this.btnView.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.btnView.Size = new System.Drawing.Size(107, 26);
            this.btnView.TabIndex = 16;
            this.btnView.Text = "View...";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // pnlTopList
            // 
            this.pnlTopList.Controls.Add(this._lblTitle);
            this.pnlTopList.Controls.Add(this.grdDocuments);
            this.pnlTopList.Controls.Add(this.btnNew);
            this.pnlTopList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTopList.Location = new System.Drawing.Point(0, 0);
            this.pnlTopList.Name = "pnlTopList";
            this.pnlTopList.Padding = new System.Windows.Forms.Padding(6, 30, 6, 0);
            this.pnlTopList.Size = new System.Drawing.Size(705, 265);
            this.pnlTopList.TabIndex = 2;
            // 
            // _lblTitle
            // 
            this._lblTitle.AutoSize = true;
            this._lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTitle.Location = new System.Drawing.Point(10, 7);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(139, 17);
            this._lblTitle.TabIndex = 37;
            this._lblTitle.Text = "Attached Documents";
            // 
            // pnlBottomButtons
            // 
            this.pnlBottomButtons.Controls.Add(this.btnSave);
            this.pnlBottomButtons.Controls.Add(this.btnCancel);
            this.pnlBottomButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomButtons.Location = new System.Drawing.Point(0, 500);
            this.pnlBottomButtons.Name = "pnlBottomButtons";
            this.pnlBottomButtons.Size = new System.Drawing.Size(705, 42);
            this.pnlBottomButtons.TabIndex = 3;
            // 
            // DocumentAttachmentsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlTopList);
            this.Controls.Add(this.pnlLowerEditArea);
            this.Controls.Add(this.pnlBottomButtons);
            this.Name = "DocumentAttachmentsControl";
            this.Size = new System.Drawing.Size(705, 542);
            ((System.ComponentModel.ISupportInitialize)(this.btnNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDocuments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDescription)).EndInit();
            this.pnlLowerEditArea.ResumeLayout(false);
            this.pnlLowerEditArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownload)).EndInit();
            this.pnlOrderList.ResumeLayout(false);
            this.pnlOrderList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnView)).EndInit();
            this.pnlTopList.ResumeLayout(false);
            this.pnlTopList.PerformLayout();
            this.pnlBottomButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        Telerik.WinControls.UI.RadGridView grdDocuments;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		public Telerik.WinControls.UI.RadButton btnOpen;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.TextBox txtTitle;
		public Telerik.WinControls.UI.RadButton btnNew;
		public Telerik.WinControls.UI.RadButton btnDelete;
		public Telerik.WinControls.UI.RadButton btnSave;
		public Telerik.WinControls.UI.RadButton btnCancel;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.PrintDialog printDialog;
		public Telerik.WinControls.UI.RadButton btnScan;
		public Telerik.WinControls.UI.RadButton btnPrint;
		public Telerik.WinControls.UI.RadButton btnView;
		private System.Windows.Forms.Panel pnlTopList;
		private System.Windows.Forms.Panel pnlLowerEditArea;
		private System.Windows.Forms.Panel pnlBottomButtons;
		private System.Windows.Forms.Label _lblTitle;
		private System.Windows.Forms.Label lblScanStatus;
		private System.Windows.Forms.Label txtScanStatus;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Label _lblFile;
        private System.Windows.Forms.Label lblLastUpdated;
        private System.Windows.Forms.Label lblCreatedBy;
        private System.Windows.Forms.Label _lblUpdated;
        private System.Windows.Forms.Label label1;
        public Telerik.WinControls.UI.RadButton btnDownload;
        private Telerik.WinControls.UI.RadLabel lblTitle;
        private Telerik.WinControls.UI.RadLabel lblDescription;
        private System.Windows.Forms.ComboBox cmbDocumentType;
        private Telerik.WinControls.UI.RadLabel lblType;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private System.Windows.Forms.ListBox lstOrders;
        private System.Windows.Forms.Panel pnlOrderList;
        private Telerik.WinControls.UI.RadButton btnEditOrders;
    }
}
