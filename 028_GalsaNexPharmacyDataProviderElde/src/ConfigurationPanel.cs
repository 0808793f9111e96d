/*
 * Shows and edits the settings of one EldetraDataProvider in a tabbed Windows Forms panel. Values
 * flow in through LoadConfigData, which copies provider properties into the controls at
 * construction and whenever the provider's Config raises DataReset. They flow back out through
 * txtData_Validating, which copies every control into the provider whenever any wired control
 * validates. User edits reach OptionHasChanged, which marks the Config as having pending changes
 * and fires its data-changed event. The _isLoading flag keeps the panel's own loading from
 * counting as an edit, and the category list is displayed here but saved by the category edit
 * control itself.
 */
namespace GalsaNex.Pharmacy.DataProvider.Eldetra
{
    /// <summary>
    /// This class is used for displaying the UI for configuring the data provider
    /// </summary>
    public class ConfigurationPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Provider whose properties this panel reads and writes; its Config supplies the reset
        /// event and the pending-changes flag.
        /// </summary>
        private EldetraDataProvider _provider;
        /// <summary>
        /// True only while LoadConfigData is filling controls, so the change events those
        /// assignments raise are not treated as user edits.
        /// </summary>
        private bool _isLoading; 

        /// <summary>
        /// InitializeComponent must run first because the event hookups and the load below both use
        /// controls it creates. Loading comes last, so the handlers are already attached during the
        /// first fill but are held back by _isLoading.
        /// </summary>
        public ConfigurationPanel(EldetraDataProvider provider)
        {
        #pragma warning disable CS0612
            // Setting the Designer UI components
            InitializeComponent();

            // Store the data provider for configuration
            _provider = provider;
            // Lets an outside reset of the configuration refresh the panel; Dispose removes this
            // same handler.
            _provider.Config.DataReset += new System.EventHandler(Config_DataReset);
            // Routes edits made inside the category editor to
            // categoryCodesEditControl1_DataChanged.
            categoryCodesEditControl1.DataChanged += new System.EventHandler(categoryCodesEditControl1_DataChanged);

            // Display the configuration settings for the provider
        #pragma warning restore CS0612
            LoadConfigData();
        }

        /// <summary>
        /// Reloads every control from the provider, replacing any text typed since the last
        /// validation.
        /// </summary>
        private void Config_DataReset(object sender, System.EventArgs e)
        {
            // Update the display with any changes to the configuration
            LoadConfigData();
        }

        /// <summary>
        /// Populate the user interface with the current configuration settings for the data provider.
        /// </summary>
        private void LoadConfigData()
        {
            // Must be set before any assignment, since each Text or Checked change below raises
            // OptionHasChanged, which returns early while this is true.
            _isLoading = true;

            // The finally block clears the flag even if a provider getter throws, so later user
            // edits are still tracked.
            try
            {
                // File Monitor location
                txtMonitorFolder.Text = _provider.InputMessageFile;

                // Socket settings
                txtListenIPAddress.Text = _provider.IPAddress;
                // Shown as decimal text so that txtData_Validating can parse it back with
                // int.TryParse.
                txtListenPort.Text = _provider.ListenPortNumber.ToString();

                // Eldetra Web Service URL
                txtWebServiceURL.Text = _provider.WebServiceUrl;
                txtWSUsername.Text = _provider.WebServiceUsername;
                txtWSPassword.Text = _provider.WebServicePassword;

                // Should GalsaNex be writing all messages sent from MAR to a file for debugging
                chkLogHL7.Checked = _provider.LogMessages;

                // Should GalsaNex be attempting to process an HL7 message queue as a single batch
                chkProcessBatches.Checked = _provider.SupportBatches;

                // Should we trim off the decimal value from the old system rx numbers when comparing
                chkTrimDecimalFromOld.Checked = _provider.TrimOldRxCode;

                // Should we write the upload files to disk after they are generated for debugging
                chkWriteUploadsToDisk.Checked = _provider.WriteUploadsToDisk;

                // Should we compare RX numbers without the decimal predecessor (.0) when looking up RX numbers - xml versus hl7
                chkIgnoreRxDecimal.Checked = _provider.CompareRxWithoutDecimal;

                // Should we not allow changes to old orders 
                chkIgnoreOldRx.Checked = _provider.PreventOldRxProcessing;

                // Should the floor and the bed be included in the room number
                chkIncludeFloor.Checked = _provider.IncludeFloorIndicator;
                chkIncludeBed.Checked = _provider.IncludeBedIndicator;

                // Should we use the prescription number as the CBC barcode identifier
                rbBarcodeUseRxNumber.Checked = _provider.UseRxNumberAsBarCode;

                // Should we use the order unique id as the CBC barcode identifier
                rbBarcodeUseInternalOrderId.Checked = _provider.UseUniqueIdAsBarCode;

                // Should we use the ZQM.3 segment as the CBC barcode identifier
                rbZqmBarcode.Checked = _provider.UseZqm3AsBarCode;

                ckAllowDobUpdate.Checked = _provider.AllowDobUpdate;

                // Pharmacy identity values are shown as plain text and written back unchanged in
                // txtData_Validating.
                txtPharmNCPDPID.Text = _provider.PharmNCPDPID;
                txtPharmStoreName.Text = _provider.PharmStoreName;
                txtPharmNPI.Text = _provider.PharmNPI;
                chkUseNCPDP.Checked = _provider.UseNCPDP;
                edPharmacyId.Text = _provider.PharmacyId;
                ckDisableLocking.Checked = _provider.DisableUploadLocK;

                // Selected Eldetra categories for literal orders and prn codes that should be including in the import process.
                this.categoryCodesEditControl1.DisplayCategories(_provider.CategoryList);
            }
            finally
            {
                // Cleared only after all controls, including the category list, have been filled.
                _isLoading = false;
            }
        }

        /// <summary>
        /// Fired when the configuration settings are to be committed to memory.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtData_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // File Monitor location
            _provider.InputMessageFile = txtMonitorFolder.Text;

            // Socket settings
            _provider.IPAddress = txtListenIPAddress.Text;
            // Only text that int.TryParse accepts replaces the port. For example, "6002" stores
            // 6002, while "" or "60a2" leaves the previous ListenPortNumber in place and the box
            // keeps showing the rejected text until the next reload. e.Cancel is never set, so
            // focus still leaves the box.
            int port;
            if (int.TryParse(txtListenPort.Text, out port))
                _provider.ListenPortNumber = port;

            // Eldetra Web service url
            _provider.WebServiceUrl = txtWebServiceURL.Text;
            _provider.WebServiceUsername = txtWSUsername.Text;
            _provider.WebServicePassword = txtWSPassword.Text;

            // Debugging Messages
            _provider.LogMessages = chkLogHL7.Checked;

            // Multiple Messages
            _provider.SupportBatches = chkProcessBatches.Checked;

            // RX Number Settings
            _provider.TrimOldRxCode = chkTrimDecimalFromOld.Checked;

            // Debugging Uploads
            _provider.WriteUploadsToDisk = chkWriteUploadsToDisk.Checked;

            // Ignore Rx numbers with decimal tailings
            _provider.CompareRxWithoutDecimal = chkIgnoreRxDecimal.Checked;

            // Ignore all old rx processing
            _provider.PreventOldRxProcessing = chkIgnoreOldRx.Checked;

            // Room number settings
            _provider.IncludeFloorIndicator = chkIncludeFloor.Checked;
            _provider.IncludeBedIndicator = chkIncludeBed.Checked;

            // How to identify CBC orders in MAR
            _provider.UseRxNumberAsBarCode = rbBarcodeUseRxNumber.Checked;
            // The three barcode radio buttons share tpGeneral, so Windows Forms keeps at most one
            // of them checked. If the provider reported both UseRxNumberAsBarCode and
            // UseZqm3AsBarCode as true, loading leaves only the ZQM button checked, and this
            // write-back then sets the Rx flag to false. If all three are false, none is checked
            // and all three stay false.
            _provider.UseUniqueIdAsBarCode = rbBarcodeUseInternalOrderId.Checked;
            _provider.UseZqm3AsBarCode = rbZqmBarcode.Checked;

            _provider.AllowDobUpdate = ckAllowDobUpdate.Checked;

            _provider.PharmNCPDPID = txtPharmNCPDPID.Text;
            _provider.PharmStoreName = txtPharmStoreName.Text;
            _provider.PharmNPI = txtPharmNPI.Text;
            _provider.UseNCPDP = chkUseNCPDP.Checked;
            _provider.PharmacyId = edPharmacyId.Text;
            _provider.DisableUploadLocK = ckDisableLocking.Checked;

            //categories will save in category edit control
        }

        /// <summary>
        /// Category edits are passed on only as a data-changed event. Unlike OptionHasChanged, this
        /// handler does not set IsPendingChanges and does not check _isLoading.
        /// </summary>
        void categoryCodesEditControl1_DataChanged(object sender, System.EventArgs e)
        {
            _provider.Config.FireDataChangedEvent();
        }

        /// <summary>
        /// Pops up a picker for selecting the test messaging file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPickMonitorDir_Click(object sender, System.EventArgs e)
        {
            // Any exception from the dialog or from writing back to the provider is shown as text
            // in a message box instead of reaching the host.
            try
            {
                // The using statement covers the if statement that follows, so the dialog is
                // disposed once its result has been handled.
                using (System.Windows.Forms.OpenFileDialog openFile = new System.Windows.Forms.OpenFileDialog())

                if (openFile.ShowDialog(this.ParentForm) == System.Windows.Forms.DialogResult.OK)
                {
                    txtMonitorFolder.Text = openFile.FileName;
                    // Setting Text raises TextChanged, which marks pending changes, but it does
                    // not raise Validating. The handler is therefore called directly to push the
                    // chosen path, along with every other field, into the provider.
                    txtData_Validating(txtMonitorFolder, new System.ComponentModel.CancelEventArgs());
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        private void btnTest_Click(object sender, System.EventArgs e)
        {
            UploadService.UploadService service = new GalsaNex.Pharmacy.DataProvider.Eldetra.UploadService.UploadService();
            // The test call goes to the address typed in txtWebServiceURL. The reply from
            // HelloWorld is shown as it is returned.
            service.Url = txtWebServiceURL.Text;
            // The call runs synchronously on the UI thread, so the panel does not respond until
            // the service replies.
            System.Windows.Forms.MessageBox.Show(service.HelloWorld());
        }

        /// <summary>
        /// GENERATE TEST BATCH
        /// Pops up a form that has a series of buttons on it that allow a developer
        /// to generate an HL7 ORM message and save it to a folder.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #pragma warning disable CS0612
        [System.Obsolete]
        private void btnGenBatchFile_Click(object sender, System.EventArgs e)
        {
            // btnGenBatchFile is created with Visible set to false, so this handler runs only if
            // that setting is changed. The form opens modeless and is not kept in any field.
            GenerateHL7Data form = new GenerateHL7Data();
            form.Show();
        }
        #pragma warning restore CS0612

        /// <summary>
        /// Flags the configuration as changed whenever an option is edited by the user.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OptionHasChanged(object sender, System.EventArgs e)
        {
            // Returns during LoadConfigData so that filling the controls is not reported as an
            // edit.
            if (_isLoading)
                return;

            // Literal order categories are only editable when literal orders are imported
            if (sender is System.Windows.Forms.CheckBox && sender == chkImportLiteralOrders)
            {
                // categoryCodesEditControl1 is created disabled and only this line enables it, so
                // the category editor follows the checkbox each time the user toggles it.
                categoryCodesEditControl1.Enabled = chkImportLiteralOrders.Checked;
            }

            // The flag is set before the event fires so that listeners already see
            // IsPendingChanges as true.
            _provider.Config.IsPendingChanges = true;
            _provider.Config.FireDataChangedEvent();
        }

        #region UI Event overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (_provider != null))
            {
                // Removing the DataReset handler stops the provider's Config from keeping this
                // panel alive and from calling LoadConfigData on disposed controls. A new delegate
                // with the same target and method compares equal, so this removes the handler
                // added in the constructor.
                _provider.Config.DataReset -= new System.EventHandler(Config_DataReset);
            }
            // Runs last so the base control disposes its child controls only after the panel's own
            // cleanup.
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._lblMonitorFolder = new System.Windows.Forms.Label();
            this.txtListenPort = new System.Windows.Forms.TextBox();
            this.txtMonitorFolder = new System.Windows.Forms.TextBox();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtListenIPAddress = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkLogHL7 = new System.Windows.Forms.CheckBox();
            this.chkProcessBatches = new System.Windows.Forms.CheckBox();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.rbZqmBarcode = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rbBarcodeUseInternalOrderId = new System.Windows.Forms.RadioButton();
            this.rbBarcodeUseRxNumber = new System.Windows.Forms.RadioButton();
            this.chkIncludeBed = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this._lblRoomNo = new System.Windows.Forms.Label();
            this.chkIncludeFloor = new System.Windows.Forms.CheckBox();
            this.tpConnection = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblNoterForNcpdp = new System.Windows.Forms.Label();
            this.edPharmacyId = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtPharmStoreName = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPharmNPI = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtPharmNCPDPID = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkUseNCPDP = new System.Windows.Forms.CheckBox();
            this.chkWriteUploadsToDisk = new System.Windows.Forms.CheckBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtWSPassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtWebServiceURL = new System.Windows.Forms.TextBox();
            this.txtWSUsername = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tpCategories = new System.Windows.Forms.TabPage();
            this.chkUseTranslatedLiterals = new System.Windows.Forms.CheckBox();
            this.chkImportLiteralOrders = new System.Windows.Forms.CheckBox();
            this.categoryCodesEditControl1 = new GalsaNex.Pharmacy.DataInterface.UserControls.CategoryCodesEditControl();
            this.tpAdvanced = new System.Windows.Forms.TabPage();
            this.ckDisableLocking = new System.Windows.Forms.CheckBox();
            this.ckAllowDobUpdate = new System.Windows.Forms.CheckBox();
            this.chkIgnoreOldRx = new System.Windows.Forms.CheckBox();
            this.btnGenBatchFile = new System.Windows.Forms.Button();
            this.chkIgnoreRxDecimal = new System.Windows.Forms.CheckBox();
            this.chkTrimDecimalFromOld = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabMain.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tpConnection.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tpCategories.SuspendLayout();
            this.tpAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblMonitorFolder
            // 
            this._lblMonitorFolder.AutoSize = true;
            this._lblMonitorFolder.Location = new System.Drawing.Point(3, 16);
            this._lblMonitorFolder.Name = "_lblMonitorFolder";
            this._lblMonitorFolder.Size = new System.Drawing.Size(104, 13);
            this._lblMonitorFolder.TabIndex = 3;
            this._lblMonitorFolder.Text = "Test Messaging File:";
            // 
            // txtListenPort
            // 
            this.txtListenPort.AcceptsReturn = true;
            this.txtListenPort.Location = new System.Drawing.Point(317, 23);
            this.txtListenPort.Name = "txtListenPort";
            this.txtListenPort.Size = new System.Drawing.Size(43, 20);
            this.txtListenPort.TabIndex = 7;
            this.txtListenPort.Text = "6002";
            this.txtListenPort.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtListenPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtMonitorFolder
            // 
            this.txtMonitorFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtMonitorFolder.Location = new System.Drawing.Point(124, 13);
            this.txtMonitorFolder.Name = "txtMonitorFolder";
            this.txtMonitorFolder.Size = new System.Drawing.Size(404, 20);
            this.txtMonitorFolder.TabIndex = 8;
            this.txtMonitorFolder.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtMonitorFolder.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectFile.Location = new System.Drawing.Point(534, 11);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(24, 23);
            this.btnSelectFile.TabIndex = 20;
            this.btnSelectFile.Text = "...";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.btnPickMonitorDir_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(282, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Port:";
            // 
            // txtListenIPAddress
            // 
            this.txtListenIPAddress.AcceptsReturn = true;
            this.txtListenIPAddress.Location = new System.Drawing.Point(180, 23);
            this.txtListenIPAddress.Name = "txtListenIPAddress";
            this.txtListenIPAddress.Size = new System.Drawing.Size(96, 20);
            this.txtListenIPAddress.TabIndex = 26;
            this.txtListenIPAddress.Text = "localhost";
            this.txtListenIPAddress.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtListenIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(155, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "GalsaNex Service IP Address:";
            // 
            // chkLogHL7
            // 
            this.chkLogHL7.AutoSize = true;
            this.chkLogHL7.Location = new System.Drawing.Point(124, 39);
            this.chkLogHL7.Name = "chkLogHL7";
            this.chkLogHL7.Size = new System.Drawing.Size(117, 17);
            this.chkLogHL7.TabIndex = 34;
            this.chkLogHL7.Text = "Log HL7 messages";
            this.chkLogHL7.UseVisualStyleBackColor = true;
            this.chkLogHL7.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkLogHL7.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkProcessBatches
            // 
            this.chkProcessBatches.AutoSize = true;
            this.chkProcessBatches.Location = new System.Drawing.Point(124, 62);
            this.chkProcessBatches.Name = "chkProcessBatches";
            this.chkProcessBatches.Size = new System.Drawing.Size(169, 17);
            this.chkProcessBatches.TabIndex = 35;
            this.chkProcessBatches.Text = "Process messages in batches.";
            this.chkProcessBatches.UseVisualStyleBackColor = true;
            this.chkProcessBatches.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkProcessBatches.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.Add(this.tpGeneral);
            this.tabMain.Controls.Add(this.tpConnection);
            this.tabMain.Controls.Add(this.tpCategories);
            this.tabMain.Controls.Add(this.tpAdvanced);
            this.tabMain.Location = new System.Drawing.Point(3, 3);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(572, 272);
            this.tabMain.TabIndex = 36;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.rbZqmBarcode);
            this.tpGeneral.Controls.Add(this.pictureBox1);
            this.tpGeneral.Controls.Add(this.rbBarcodeUseInternalOrderId);
            this.tpGeneral.Controls.Add(this.rbBarcodeUseRxNumber);
            this.tpGeneral.Controls.Add(this.chkIncludeBed);
            this.tpGeneral.Controls.Add(this.label8);
            this.tpGeneral.Controls.Add(this._lblRoomNo);
            this.tpGeneral.Controls.Add(this.chkIncludeFloor);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(564, 246);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // rbZqmBarcode
            // 
            this.rbZqmBarcode.AutoSize = true;
            this.rbZqmBarcode.Location = new System.Drawing.Point(151, 86);
            this.rbZqmBarcode.Name = "rbZqmBarcode";
            this.rbZqmBarcode.Size = new System.Drawing.Size(145, 17);
            this.rbZqmBarcode.TabIndex = 42;
            this.rbZqmBarcode.TabStop = true;
            this.rbZqmBarcode.Text = "Custom Barcode (ZQM.3)";
            this.toolTip1.SetToolTip(this.rbZqmBarcode, "Use the pharmacy assigned Unique ID order value for the barcode. This value does " +
        "not change over time.");
            this.rbZqmBarcode.UseVisualStyleBackColor = true;
            this.rbZqmBarcode.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.rbZqmBarcode.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::GalsaNex.Pharmacy.DataProvider.Eldetra.Properties.Resources.EldeTraLogo;
            this.pictureBox1.Location = new System.Drawing.Point(384, 15);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(216, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 41;
            this.pictureBox1.TabStop = false;
            // 
            // rbBarcodeUseInternalOrderId
            // 
            this.rbBarcodeUseInternalOrderId.AutoSize = true;
            this.rbBarcodeUseInternalOrderId.Location = new System.Drawing.Point(151, 63);
            this.rbBarcodeUseInternalOrderId.Name = "rbBarcodeUseInternalOrderId";
            this.rbBarcodeUseInternalOrderId.Size = new System.Drawing.Size(142, 17);
            this.rbBarcodeUseInternalOrderId.TabIndex = 39;
            this.rbBarcodeUseInternalOrderId.TabStop = true;
            this.rbBarcodeUseInternalOrderId.Text = "Internal Order Id (ORC.1)";
            this.toolTip1.SetToolTip(this.rbBarcodeUseInternalOrderId, "Use the pharmacy assigned Unique ID order value for the barcode. This value does " +
        "not change over time.");
            this.rbBarcodeUseInternalOrderId.UseVisualStyleBackColor = true;
            this.rbBarcodeUseInternalOrderId.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.rbBarcodeUseInternalOrderId.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // rbBarcodeUseRxNumber
            // 
            this.rbBarcodeUseRxNumber.AutoSize = true;
            this.rbBarcodeUseRxNumber.Location = new System.Drawing.Point(151, 40);
            this.rbBarcodeUseRxNumber.Name = "rbBarcodeUseRxNumber";
            this.rbBarcodeUseRxNumber.Size = new System.Drawing.Size(126, 17);
            this.rbBarcodeUseRxNumber.TabIndex = 39;
            this.rbBarcodeUseRxNumber.TabStop = true;
            this.rbBarcodeUseRxNumber.Text = "RX Number (RXE.15)";
            this.toolTip1.SetToolTip(this.rbBarcodeUseRxNumber, "Use the RX number for the barcode value");
            this.rbBarcodeUseRxNumber.UseVisualStyleBackColor = true;
            this.rbBarcodeUseRxNumber.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.rbBarcodeUseRxNumber.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkIncludeBed
            // 
            this.chkIncludeBed.AutoSize = true;
            this.chkIncludeBed.Location = new System.Drawing.Point(217, 15);
            this.chkIncludeBed.Name = "chkIncludeBed";
            this.chkIncludeBed.Size = new System.Drawing.Size(45, 17);
            this.chkIncludeBed.TabIndex = 38;
            this.chkIncludeBed.Text = "Bed";
            this.toolTip1.SetToolTip(this.chkIncludeBed, "Include the bed number when assigning the room number");
            this.chkIncludeBed.UseVisualStyleBackColor = true;
            this.chkIncludeBed.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 42);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(91, 13);
            this.label8.TabIndex = 37;
            this.label8.Text = "For Barcode, use:";
            // 
            // _lblRoomNo
            // 
            this._lblRoomNo.AutoSize = true;
            this._lblRoomNo.Location = new System.Drawing.Point(6, 15);
            this._lblRoomNo.Name = "_lblRoomNo";
            this._lblRoomNo.Size = new System.Drawing.Size(139, 13);
            this._lblRoomNo.TabIndex = 37;
            this._lblRoomNo.Text = "For Room Number, include: ";
            // 
            // chkIncludeFloor
            // 
            this.chkIncludeFloor.AutoSize = true;
            this.chkIncludeFloor.Location = new System.Drawing.Point(151, 15);
            this.chkIncludeFloor.Name = "chkIncludeFloor";
            this.chkIncludeFloor.Size = new System.Drawing.Size(49, 17);
            this.chkIncludeFloor.TabIndex = 36;
            this.chkIncludeFloor.Text = "Floor";
            this.toolTip1.SetToolTip(this.chkIncludeFloor, "Include the Floor value when assigning the room number");
            this.chkIncludeFloor.UseVisualStyleBackColor = true;
            this.chkIncludeFloor.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            // 
            // tpConnection
            // 
            this.tpConnection.Controls.Add(this.groupBox1);
            this.tpConnection.Controls.Add(this.chkWriteUploadsToDisk);
            this.tpConnection.Controls.Add(this.btnTest);
            this.tpConnection.Controls.Add(this.label2);
            this.tpConnection.Controls.Add(this.txtWSPassword);
            this.tpConnection.Controls.Add(this.label3);
            this.tpConnection.Controls.Add(this.txtWebServiceURL);
            this.tpConnection.Controls.Add(this.label4);
            this.tpConnection.Controls.Add(this.txtWSUsername);
            this.tpConnection.Controls.Add(this.label5);
            this.tpConnection.Controls.Add(this.txtListenPort);
            this.tpConnection.Controls.Add(this.label1);
            this.tpConnection.Controls.Add(this.txtListenIPAddress);
            this.tpConnection.Location = new System.Drawing.Point(4, 22);
            this.tpConnection.Name = "tpConnection";
            this.tpConnection.Padding = new System.Windows.Forms.Padding(3);
            this.tpConnection.Size = new System.Drawing.Size(564, 246);
            this.tpConnection.TabIndex = 1;
            this.tpConnection.Text = "Connection";
            this.tpConnection.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblNoterForNcpdp);
            this.groupBox1.Controls.Add(this.edPharmacyId);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtPharmStoreName);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtPharmNPI);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtPharmNCPDPID);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.chkUseNCPDP);
            this.groupBox1.Location = new System.Drawing.Point(18, 130);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(526, 113);
            this.groupBox1.TabIndex = 41;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "NCPDP";
            // 
            // lblNoterForNcpdp
            // 
            this.lblNoterForNcpdp.ForeColor = System.Drawing.Color.Blue;
            this.lblNoterForNcpdp.Location = new System.Drawing.Point(299, 33);
            this.lblNoterForNcpdp.Name = "lblNoterForNcpdp";
            this.lblNoterForNcpdp.Size = new System.Drawing.Size(221, 40);
            this.lblNoterForNcpdp.TabIndex = 39;
            this.lblNoterForNcpdp.Text = "** Changing NCPDP may require a change in the Web Address and User name / passwor" +
    "d";
            // 
            // edPharmacyId
            // 
            this.edPharmacyId.Location = new System.Drawing.Point(128, 10);
            this.edPharmacyId.Name = "edPharmacyId";
            this.edPharmacyId.Size = new System.Drawing.Size(139, 20);
            this.edPharmacyId.TabIndex = 0;
            this.toolTip1.SetToolTip(this.edPharmacyId, "Registered NCPDP ID");
            this.edPharmacyId.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.edPharmacyId.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 13);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(68, 13);
            this.label10.TabIndex = 38;
            this.label10.Text = "Pharmacy ID";
            // 
            // txtPharmStoreName
            // 
            this.txtPharmStoreName.Location = new System.Drawing.Point(128, 88);
            this.txtPharmStoreName.Name = "txtPharmStoreName";
            this.txtPharmStoreName.Size = new System.Drawing.Size(139, 20);
            this.txtPharmStoreName.TabIndex = 15;
            this.toolTip1.SetToolTip(this.txtPharmStoreName, "Enter your registered Pharmacy Store Name");
            this.txtPharmStoreName.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtPharmStoreName.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 91);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(113, 13);
            this.label9.TabIndex = 29;
            this.label9.Text = "Pharmacy Store Name";
            // 
            // txtPharmNPI
            // 
            this.txtPharmNPI.Location = new System.Drawing.Point(128, 62);
            this.txtPharmNPI.Name = "txtPharmNPI";
            this.txtPharmNPI.Size = new System.Drawing.Size(139, 20);
            this.txtPharmNPI.TabIndex = 10;
            this.toolTip1.SetToolTip(this.txtPharmNPI, "Enter your registered National Provider ID");
            this.txtPharmNPI.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtPharmNPI.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 65);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 13);
            this.label7.TabIndex = 27;
            this.label7.Text = "Pharmacy NPI";
            // 
            // txtPharmNCPDPID
            // 
            this.txtPharmNCPDPID.Location = new System.Drawing.Point(128, 36);
            this.txtPharmNCPDPID.Name = "txtPharmNCPDPID";
            this.txtPharmNCPDPID.Size = new System.Drawing.Size(139, 20);
            this.txtPharmNCPDPID.TabIndex = 5;
            this.toolTip1.SetToolTip(this.txtPharmNCPDPID, "Registered NCPDP ID");
            this.txtPharmNCPDPID.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtPharmNCPDPID.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 39);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(108, 13);
            this.label6.TabIndex = 25;
            this.label6.Text = "Pharmacy NCPDP ID";
            // 
            // chkUseNCPDP
            // 
            this.chkUseNCPDP.AutoSize = true;
            this.chkUseNCPDP.Location = new System.Drawing.Point(299, 13);
            this.chkUseNCPDP.Name = "chkUseNCPDP";
            this.chkUseNCPDP.Size = new System.Drawing.Size(85, 17);
            this.chkUseNCPDP.TabIndex = 20;
            this.chkUseNCPDP.Text = "Use NCPDP";
            this.toolTip1.SetToolTip(this.chkUseNCPDP, "Utilize National Council for Prescription Drug Programs");
            this.chkUseNCPDP.UseVisualStyleBackColor = true;
            this.chkUseNCPDP.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkUseNCPDP.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkWriteUploadsToDisk
            // 
            this.chkWriteUploadsToDisk.AutoSize = true;
            this.chkWriteUploadsToDisk.Location = new System.Drawing.Point(180, 107);
            this.chkWriteUploadsToDisk.Name = "chkWriteUploadsToDisk";
            this.chkWriteUploadsToDisk.Size = new System.Drawing.Size(225, 17);
            this.chkWriteUploadsToDisk.TabIndex = 35;
            this.chkWriteUploadsToDisk.Text = "Write upload messages to disk (for testing)";
            this.chkWriteUploadsToDisk.UseVisualStyleBackColor = true;
            this.chkWriteUploadsToDisk.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkWriteUploadsToDisk.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(394, 23);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 31;
            this.btnTest.Text = "Send Msg";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 13);
            this.label2.TabIndex = 29;
            this.label2.Text = "Eldetra Web Address:";
            // 
            // txtWSPassword
            // 
            this.txtWSPassword.AcceptsReturn = true;
            this.txtWSPassword.Location = new System.Drawing.Point(415, 82);
            this.txtWSPassword.Name = "txtWSPassword";
            this.txtWSPassword.Size = new System.Drawing.Size(107, 20);
            this.txtWSPassword.TabIndex = 27;
            this.txtWSPassword.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtWSPassword.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(351, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 28;
            this.label3.Text = "Password:";
            // 
            // txtWebServiceURL
            // 
            this.txtWebServiceURL.AcceptsReturn = true;
            this.txtWebServiceURL.Location = new System.Drawing.Point(180, 56);
            this.txtWebServiceURL.Name = "txtWebServiceURL";
            this.txtWebServiceURL.Size = new System.Drawing.Size(364, 20);
            this.txtWebServiceURL.TabIndex = 30;
            this.txtWebServiceURL.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtWebServiceURL.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtWSUsername
            // 
            this.txtWSUsername.AcceptsReturn = true;
            this.txtWSUsername.Location = new System.Drawing.Point(235, 81);
            this.txtWSUsername.Name = "txtWSUsername";
            this.txtWSUsername.Size = new System.Drawing.Size(110, 20);
            this.txtWSUsername.TabIndex = 7;
            this.txtWSUsername.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtWSUsername.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(176, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 23;
            this.label5.Text = "Username:";
            // 
            // tpCategories
            // 
            this.tpCategories.Controls.Add(this.chkUseTranslatedLiterals);
            this.tpCategories.Controls.Add(this.chkImportLiteralOrders);
            this.tpCategories.Controls.Add(this.categoryCodesEditControl1);
            this.tpCategories.Location = new System.Drawing.Point(4, 22);
            this.tpCategories.Name = "tpCategories";
            this.tpCategories.Padding = new System.Windows.Forms.Padding(3, 30, 3, 3);
            this.tpCategories.Size = new System.Drawing.Size(564, 246);
            this.tpCategories.TabIndex = 5;
            this.tpCategories.Text = "Literal Orders";
            this.tpCategories.UseVisualStyleBackColor = true;
            // 
            // chkUseTranslatedLiterals
            // 
            this.chkUseTranslatedLiterals.AutoSize = true;
            this.chkUseTranslatedLiterals.Location = new System.Drawing.Point(171, 7);
            this.chkUseTranslatedLiterals.Name = "chkUseTranslatedLiterals";
            this.chkUseTranslatedLiterals.Size = new System.Drawing.Size(121, 17);
            this.chkUseTranslatedLiterals.TabIndex = 1;
            this.chkUseTranslatedLiterals.Text = "Use expanded SIGs";
            this.chkUseTranslatedLiterals.UseVisualStyleBackColor = true;
            // 
            // chkImportLiteralOrders
            // 
            this.chkImportLiteralOrders.AutoSize = true;
            this.chkImportLiteralOrders.Location = new System.Drawing.Point(7, 7);
            this.chkImportLiteralOrders.Name = "chkImportLiteralOrders";
            this.chkImportLiteralOrders.Size = new System.Drawing.Size(120, 17);
            this.chkImportLiteralOrders.TabIndex = 1;
            this.chkImportLiteralOrders.Text = "Import Literal Orders";
            this.chkImportLiteralOrders.UseVisualStyleBackColor = true;
            this.chkImportLiteralOrders.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            // 
            // categoryCodesEditControl1
            // 
            this.categoryCodesEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoryCodesEditControl1.Enabled = false;
            this.categoryCodesEditControl1.Location = new System.Drawing.Point(3, 30);
            this.categoryCodesEditControl1.Name = "categoryCodesEditControl1";
            this.categoryCodesEditControl1.Size = new System.Drawing.Size(558, 213);
            this.categoryCodesEditControl1.TabIndex = 0;
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this.ckDisableLocking);
            this.tpAdvanced.Controls.Add(this.ckAllowDobUpdate);
            this.tpAdvanced.Controls.Add(this.chkIgnoreOldRx);
            this.tpAdvanced.Controls.Add(this.btnGenBatchFile);
            this.tpAdvanced.Controls.Add(this._lblMonitorFolder);
            this.tpAdvanced.Controls.Add(this.chkIgnoreRxDecimal);
            this.tpAdvanced.Controls.Add(this.chkTrimDecimalFromOld);
            this.tpAdvanced.Controls.Add(this.chkProcessBatches);
            this.tpAdvanced.Controls.Add(this.txtMonitorFolder);
            this.tpAdvanced.Controls.Add(this.chkLogHL7);
            this.tpAdvanced.Controls.Add(this.btnSelectFile);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvanced.Size = new System.Drawing.Size(564, 246);
            this.tpAdvanced.TabIndex = 3;
            this.tpAdvanced.Text = "Advanced";
            this.tpAdvanced.UseVisualStyleBackColor = true;
            // 
            // ckDisableLocking
            // 
            this.ckDisableLocking.AutoSize = true;
            this.ckDisableLocking.Location = new System.Drawing.Point(124, 175);
            this.ckDisableLocking.Name = "ckDisableLocking";
            this.ckDisableLocking.Size = new System.Drawing.Size(233, 17);
            this.ckDisableLocking.TabIndex = 40;
            this.ckDisableLocking.Text = "Disable Facility Locking (default is checked)";
            this.ckDisableLocking.UseVisualStyleBackColor = true;
            this.ckDisableLocking.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.ckDisableLocking.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // ckAllowDobUpdate
            // 
            this.ckAllowDobUpdate.AutoSize = true;
            this.ckAllowDobUpdate.Location = new System.Drawing.Point(124, 152);
            this.ckAllowDobUpdate.Name = "ckAllowDobUpdate";
            this.ckAllowDobUpdate.Size = new System.Drawing.Size(156, 17);
            this.ckAllowDobUpdate.TabIndex = 39;
            this.ckAllowDobUpdate.Text = "Allow Date of Birth Updates";
            this.ckAllowDobUpdate.UseVisualStyleBackColor = true;
            this.ckAllowDobUpdate.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.ckAllowDobUpdate.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkIgnoreOldRx
            // 
            this.chkIgnoreOldRx.AutoSize = true;
            this.chkIgnoreOldRx.Checked = true;
            this.chkIgnoreOldRx.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIgnoreOldRx.Location = new System.Drawing.Point(124, 129);
            this.chkIgnoreOldRx.Name = "chkIgnoreOldRx";
            this.chkIgnoreOldRx.Size = new System.Drawing.Size(138, 17);
            this.chkIgnoreOldRx.TabIndex = 37;
            this.chkIgnoreOldRx.Text = "Ignore Old RX Numbers";
            this.chkIgnoreOldRx.UseVisualStyleBackColor = true;
            this.chkIgnoreOldRx.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIgnoreOldRx.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // btnGenBatchFile
            // 
            this.btnGenBatchFile.Location = new System.Drawing.Point(124, 217);
            this.btnGenBatchFile.Name = "btnGenBatchFile";
            this.btnGenBatchFile.Size = new System.Drawing.Size(217, 23);
            this.btnGenBatchFile.TabIndex = 38;
            this.btnGenBatchFile.Text = "Generate Initial Extract File";
            this.btnGenBatchFile.UseVisualStyleBackColor = true;
            this.btnGenBatchFile.Visible = false;
            this.btnGenBatchFile.Click += new System.EventHandler(this.btnGenBatchFile_Click);
            // 
            // chkIgnoreRxDecimal
            // 
            this.chkIgnoreRxDecimal.AutoSize = true;
            this.chkIgnoreRxDecimal.Location = new System.Drawing.Point(124, 106);
            this.chkIgnoreRxDecimal.Name = "chkIgnoreRxDecimal";
            this.chkIgnoreRxDecimal.Size = new System.Drawing.Size(235, 17);
            this.chkIgnoreRxDecimal.TabIndex = 35;
            this.chkIgnoreRxDecimal.Text = "Ignore Decimal when matching RX Numbers";
            this.chkIgnoreRxDecimal.UseVisualStyleBackColor = true;
            this.chkIgnoreRxDecimal.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIgnoreRxDecimal.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkTrimDecimalFromOld
            // 
            this.chkTrimDecimalFromOld.AutoSize = true;
            this.chkTrimDecimalFromOld.Location = new System.Drawing.Point(124, 85);
            this.chkTrimDecimalFromOld.Name = "chkTrimDecimalFromOld";
            this.chkTrimDecimalFromOld.Size = new System.Drawing.Size(329, 17);
            this.chkTrimDecimalFromOld.TabIndex = 35;
            this.chkTrimDecimalFromOld.Text = "Trim Decimal from Old RX (Only use in transition from old/new rx)";
            this.chkTrimDecimalFromOld.UseVisualStyleBackColor = true;
            this.chkTrimDecimalFromOld.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkTrimDecimalFromOld.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // ConfigurationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabMain);
            this.Name = "ConfigurationPanel";
            this.Size = new System.Drawing.Size(575, 278);
            this.tabMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tpConnection.ResumeLayout(false);
            this.tpConnection.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tpCategories.ResumeLayout(false);
            this.tpCategories.PerformLayout();
            this.tpAdvanced.ResumeLayout(false);
            this.tpAdvanced.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Container that owns toolTip1; it is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label _lblMonitorFolder;
        private System.Windows.Forms.TextBox txtListenPort;
        private System.Windows.Forms.TextBox txtMonitorFolder;
        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtListenIPAddress;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkLogHL7;
        private System.Windows.Forms.CheckBox chkProcessBatches;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TabPage tpConnection;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtWSPassword;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtWebServiceURL;
        private System.Windows.Forms.TabPage tpAdvanced;
        private System.Windows.Forms.RadioButton rbBarcodeUseInternalOrderId;
        private System.Windows.Forms.RadioButton rbBarcodeUseRxNumber;
        private System.Windows.Forms.CheckBox chkIncludeBed;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label _lblRoomNo;
        private System.Windows.Forms.CheckBox chkIncludeFloor;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnGenBatchFile;
        private System.Windows.Forms.CheckBox chkTrimDecimalFromOld;
        private System.Windows.Forms.CheckBox chkWriteUploadsToDisk;
        private System.Windows.Forms.TextBox txtWSUsername;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkIgnoreRxDecimal;
        private System.Windows.Forms.CheckBox chkIgnoreOldRx;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RadioButton rbZqmBarcode;
        private System.Windows.Forms.CheckBox ckAllowDobUpdate;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtPharmStoreName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtPharmNPI;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtPharmNCPDPID;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkUseNCPDP;
        private System.Windows.Forms.TextBox edPharmacyId;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TabPage tpCategories;
        private System.Windows.Forms.CheckBox chkUseTranslatedLiterals;
        private System.Windows.Forms.CheckBox chkImportLiteralOrders;
        private GalsaNex.Pharmacy.DataInterface.UserControls.CategoryCodesEditControl categoryCodesEditControl1;
        private System.Windows.Forms.CheckBox ckDisableLocking;
        private System.Windows.Forms.Label lblNoterForNcpdp;
    }
}
