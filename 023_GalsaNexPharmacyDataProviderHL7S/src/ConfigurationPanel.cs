/*
 * Binds the settings of a GalsaNexHL7DataProvider to a tabbed WinForms panel in both directions.
 * LoadConfigData copies provider properties into the controls, both at construction and whenever
 * the config raises DataReset. The editable controls are wired to two handlers. On Validating,
 * txtData_Validating writes every control back to the provider. On TextChanged or CheckedChanged,
 * OptionHasChanged marks the config as pending and fires its data-changed event. A folder-monitor
 * provider gets the Monitor Folder tab and its extra fields, and any other provider gets the
 * Connection tab instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GalsaNex.Pharmacy;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataProvider;
using GalsaNex.Pharmacy.DataInterface.Forms;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Standard
{
	/// <summary>
	/// Settings panel for a GalsaNexHL7DataProvider. It copies provider values into the controls on
	/// load and on every config reset. Any edit is written back to the provider and flags the
	/// config as having pending changes.
	/// </summary>
	public class ConfigurationPanel : UserControl
	{
		GalsaNexHL7DataProvider _provider;
		/// <summary>
		/// True only while LoadConfigData fills the controls. Those assignments raise TextChanged
		/// and CheckedChanged, and this flag keeps OptionHasChanged from treating a reload as a
		/// user edit.
		/// </summary>
		bool _isLoading;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabPage tpAdvanced;
		private System.Windows.Forms.Label _lblMonitorFolder;
		private System.Windows.Forms.CheckBox chkProcessBatches;
		private System.Windows.Forms.TextBox txtMonitorFolder;
		private System.Windows.Forms.CheckBox chkLogHL7;
		private System.Windows.Forms.Button btnSelectFile;
		private System.Windows.Forms.TabPage tpConnection;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtRemoteServerPort;
		private System.Windows.Forms.TextBox txtRemoteServerIP;
		private System.Windows.Forms.TextBox txtLocalPort;
		private System.Windows.Forms.TextBox txtLocalIPAddress;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage tpGeneral;
		private System.Windows.Forms.CheckBox chkIncludeBed;
		private System.Windows.Forms.Label _lblRoomNo;
		private System.Windows.Forms.CheckBox chkIncludeFloor;
		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.TabPage tpCategories;
		private System.Windows.Forms.TabPage tpSchedules;
		private System.Windows.Forms.CheckBox chkTreatStartAsCycle;
		private GalsaNex.Pharmacy.DataInterface.UserControls.CategoryCodesEditControl categoryCodesEditControl1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.PictureBox picIPLookup;
		private System.Windows.Forms.Label label5;
		private GalsaNex.Pharmacy.DataInterface.UserControls.TimeCodeListEditControl timeCodeListEditControl1;
        private System.Windows.Forms.CheckBox chkUseCACE;
        private System.Windows.Forms.CheckBox chkCommonTimes;
        private System.Windows.Forms.CheckBox chkSuppressErrors;
		private System.Windows.Forms.TextBox txtBarCodeRegEx;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label _lblRegExTitle;
        private System.Windows.Forms.CheckBox chkIgnoreFutureStartRenewal;
		private System.Windows.Forms.CheckBox chkIgnoreFutureStart;
		private System.Windows.Forms.CheckBox chkIgnoreOldRx;
		private System.Windows.Forms.TabPage tpFolder;
		private System.Windows.Forms.TextBox txtFileExt;
		private System.Windows.Forms.Label _lblFileExt;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtArchiveHours;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnPickMonitorDir;
		private System.Windows.Forms.Label _lblSeconds;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox txtDelaySeconds;
		private System.Windows.Forms.Label _lblDelay;
		private System.Windows.Forms.Label label9;
		private CheckBox ckAllowDobUpdate;
		private CheckBox chkUpdatePatientOnlyFromAdt;
		private CheckBox ckAllowOverwritingExisting;
		private CheckBox ckAllowA08ToCreatePatient;
        private CheckBox ckUseMllpFormat;

		/// <summary>
		/// InitializeComponent must run first, because the tab removals and LoadConfigData below
		/// use the controls it creates.
		/// </summary>
		public ConfigurationPanel( GalsaNexHL7DataProvider provider )
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// The panel holds this provider for its whole lifetime. All reads and writes go to it
			// directly, with no local copy.
			_provider = provider;

			// Don't allow admins to choose the DataProvider for categories
			tabMain.TabPages.Remove( tpCategories );

			// remove TCP/IP stuff if this is the folder monitor provider
			if( _provider is HL7FileMonitorDataProvider )
				tabMain.TabPages.Remove( tpConnection );
			else
				tabMain.TabPages.Remove( tpFolder );

			// When the config is reset, the controls are reloaded from the provider. The handler
			// is removed again in Dispose so the config no longer references this panel.
			_provider.Config.DataReset += new EventHandler(Config_DataReset);

			LoadConfigData();
		}

		void Config_DataReset( object sender, EventArgs e )
		{
			LoadConfigData();
		}

		/// <summary>
		/// Reads each provider property into its control. A folder-monitor provider also fills the
		/// four fields on the Monitor Folder tab.
		/// </summary>
		void LoadConfigData()
		{
			_isLoading = true;

			// The finally block clears _isLoading even if a property read throws. Without it,
			// later user edits would never flag pending changes.
			try
			{
				txtMonitorFolder.Text = _provider.InputMessageFile;
				txtLocalIPAddress.Text = _provider.IPAddress;
				txtLocalPort.Text = _provider.ListenPortNumber.ToString();
				txtRemoteServerIP.Text = _provider.ReorderIpAddress;
				txtRemoteServerPort.Text = _provider.ReorderPortNumber.ToString();
				chkLogHL7.Checked = _provider.LogMessages;
				chkProcessBatches.Checked = _provider.SupportBatches;
				chkIncludeBed.Checked = _provider.IncludeBedIndicator;
				chkIncludeFloor.Checked = _provider.IncludeFloorIndicator;
				chkTreatStartAsCycle.Checked = _provider.TreatStartDateAsCycleDate;
                chkUseCACE.Checked = _provider.UseCaCeAckCodes;
                chkCommonTimes.Checked = _provider.SupportCommonTimes;
                chkSuppressErrors.Checked = _provider.SuppressErrorResponse;
				txtBarCodeRegEx.Text = _provider.BarCodeRegEx;
                chkIgnoreFutureStart.Checked = _provider.IgnoreFutureStart;
                chkIgnoreFutureStartRenewal.Checked = _provider.IgnoreFutureStartRenewalsOnly;
				chkIgnoreOldRx.Checked = _provider.IgnoreOldRXNumbers;
				ckAllowDobUpdate.Checked = _provider.AllowDobUpdate;
				chkUpdatePatientOnlyFromAdt.Checked = _provider.OnlyUpdatePatientFromAdt;
				ckAllowOverwritingExisting.Checked = _provider.AllowOverrideExistingOrders;
				// Time Codes
				timeCodeListEditControl1.Init( _provider.Config, _provider.CustomTimeCodes );
				ckAllowA08ToCreatePatient.Checked = _provider.AllowA08ToCreatePatient;
				ckUseMllpFormat.Checked = _provider.UseMLLPformat;

				// For other providers these fields are not loaded. Their boxes keep the designer
				// defaults, for example 10 seconds and 24 hours.
				if( _provider is HL7FileMonitorDataProvider )
				{
					HL7FileMonitorDataProvider provider = (HL7FileMonitorDataProvider)_provider;
					txtDelaySeconds.Text = provider.DelaySeconds.ToString();
					textBox1.Text = provider.MonitorFolder;
					txtArchiveHours.Text = provider.ArchiveHours.ToString();
					txtFileExt.Text = provider.FileExtension;
				}
			}
			finally
			{
				_isLoading = false;
			}
		}

		/// <summary>
		/// Every editable control uses this handler, and each call writes all fields, not just the
		/// sender's. It never sets e.Cancel, so focus always moves on, even when a value does not
		/// parse.
		/// </summary>
		void txtData_Validating( object sender, CancelEventArgs e )
		{
			_provider.InputMessageFile = txtMonitorFolder.Text;
			_provider.IPAddress = txtLocalIPAddress.Text;
			// Numbers go through TryParse, and text that does not parse leaves the provider's
			// previous value. For example, "60a2" in the local port box leaves ListenPortNumber
			// unchanged while the box still shows "60a2".
			int listenPort;
			if( Int32.TryParse( txtLocalPort.Text, out listenPort ) )
				_provider.ListenPortNumber = listenPort;
			_provider.ReorderIpAddress = txtRemoteServerIP.Text;
			// An empty remote port box is skipped, keeping the existing ReorderPortNumber.
			if( !String.IsNullOrEmpty( txtRemoteServerPort.Text) )
			{
				int port;
				if( Int32.TryParse( txtRemoteServerPort.Text, out port ) )
					_provider.ReorderPortNumber = port;
			}
			_provider.LogMessages = chkLogHL7.Checked;
			_provider.SupportBatches = chkProcessBatches.Checked;
			_provider.IncludeBedIndicator = chkIncludeBed.Checked;
			_provider.IncludeFloorIndicator = chkIncludeFloor.Checked;
			_provider.TreatStartDateAsCycleDate = chkTreatStartAsCycle.Checked;
            _provider.UseCaCeAckCodes = chkUseCACE.Checked;
            _provider.SupportCommonTimes = chkCommonTimes.Checked;
            _provider.SuppressErrorResponse = chkSuppressErrors.Checked;
			_provider.BarCodeRegEx = txtBarCodeRegEx.Text;
            _provider.IgnoreFutureStart = chkIgnoreFutureStart.Checked;
            _provider.IgnoreFutureStartRenewalsOnly = chkIgnoreFutureStartRenewal.Checked;
			_provider.IgnoreOldRXNumbers = chkIgnoreOldRx.Checked;
			_provider.AllowDobUpdate = ckAllowDobUpdate.Checked;
			_provider.OnlyUpdatePatientFromAdt = chkUpdatePatientOnlyFromAdt.Checked;
			_provider.AllowOverrideExistingOrders = ckAllowOverwritingExisting.Checked;
			_provider.AllowA08ToCreatePatient = ckAllowA08ToCreatePatient.Checked;
			_provider.UseMLLPformat = ckUseMllpFormat.Checked;

			// Folder-monitor settings are written only for that provider type. DelaySeconds and
			// ArchiveHours follow the same keep-old-value-on-bad-input rule as the ports.
			if( _provider is HL7FileMonitorDataProvider )
			{
				HL7FileMonitorDataProvider provider = (HL7FileMonitorDataProvider)_provider;
				int delaySeconds;
				if( Int32.TryParse( txtDelaySeconds.Text, out delaySeconds ) )
					provider.DelaySeconds = delaySeconds;
				provider.MonitorFolder = textBox1.Text;
				int archiveHours;
				if( Int32.TryParse( txtArchiveHours.Text, out archiveHours ) )
					provider.ArchiveHours = archiveHours;
				provider.FileExtension = txtFileExt.Text;
			}
		}


        /// <summary>
        /// Wired to the "..." button on the Advanced tab, which picks a single file for
        /// txtMonitorFolder with an OpenFileDialog.
        /// </summary>
        private void btnPickMonitorDir_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                if ( dlg.ShowDialog(this.ParentForm) == DialogResult.OK)
                {
					txtMonitorFolder.Text = dlg.FileName;
                    // Setting Text raises TextChanged but not Validating, so the handler is called
                    // directly to push the new path to the provider.
                    txtData_Validating(txtMonitorFolder, new System.ComponentModel.CancelEventArgs());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// Writes only IPAddress from the lookup dialog's result. Setting Text here still raises
        /// TextChanged, so the change is flagged as pending.
        /// </summary>
        private void picIPLookup_Click(object sender, EventArgs e)
        {
            txtLocalIPAddress.Text = SelectLocalIPAddressDialog.PromptForIPAddress(this.ParentForm, txtLocalIPAddress.Text);
            _provider.IPAddress = txtLocalIPAddress.Text;

        }

		/// <summary>
		/// Wired to the "..." button on the Monitor Folder tab. It fills textBox1 from a
		/// FolderBrowserDialog and then pushes all fields to the provider, as the file picker does.
		/// </summary>
		private void btnPickMonitorDir_Click_1(object sender, EventArgs e)
		{
			try
			{
				FolderBrowserDialog dlg = new FolderBrowserDialog();
				if( dlg.ShowDialog( this.ParentForm ) == DialogResult.OK )
				{
					textBox1.Text = dlg.SelectedPath;
					txtData_Validating( textBox1, new System.ComponentModel.CancelEventArgs() );
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.ToString() );
			}
		}

		/// <summary>
		/// The enable step runs even while loading, so the renewal-only checkbox matches the loaded
		/// value of chkIgnoreFutureStart. The designer creates that checkbox disabled.
		/// </summary>
		private void OptionHasChanged( object sender, EventArgs e )
		{
			if( sender is CheckBox && sender == chkIgnoreFutureStart )
			{
				if( chkIgnoreFutureStart.Checked )
				{
					chkIgnoreFutureStartRenewal.Enabled = true;
				}
				else
				{
					chkIgnoreFutureStartRenewal.Enabled = false;
				}
			}
			
			// Only user edits mark the config dirty and notify listeners. Changes made during
			// LoadConfigData are ignored.
			if( !_isLoading )
			{
				_provider.Config.IsPendingChanges = true;
				_provider.Config.FireDataChangedEvent();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Unsubscribes from DataReset before the base dispose. A new delegate for the same
			// instance method compares equal, so this removes the handler added in the
			// constructor.
			if( disposing )
			{
				_provider.Config.DataReset -= new EventHandler(Config_DataReset);
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationPanel));
            this.tpAdvanced = new System.Windows.Forms.TabPage();
            this.ckAllowA08ToCreatePatient = new System.Windows.Forms.CheckBox();
            this.ckAllowOverwritingExisting = new System.Windows.Forms.CheckBox();
            this.chkUpdatePatientOnlyFromAdt = new System.Windows.Forms.CheckBox();
            this.ckAllowDobUpdate = new System.Windows.Forms.CheckBox();
            this._lblMonitorFolder = new System.Windows.Forms.Label();
            this.chkSuppressErrors = new System.Windows.Forms.CheckBox();
            this.chkCommonTimes = new System.Windows.Forms.CheckBox();
            this.chkUseCACE = new System.Windows.Forms.CheckBox();
            this.chkProcessBatches = new System.Windows.Forms.CheckBox();
            this.txtMonitorFolder = new System.Windows.Forms.TextBox();
            this.chkLogHL7 = new System.Windows.Forms.CheckBox();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.tpConnection = new System.Windows.Forms.TabPage();
            this.picIPLookup = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRemoteServerPort = new System.Windows.Forms.TextBox();
            this.txtRemoteServerIP = new System.Windows.Forms.TextBox();
            this.txtLocalPort = new System.Windows.Forms.TextBox();
            this.txtLocalIPAddress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.txtBarCodeRegEx = new System.Windows.Forms.TextBox();
            this.chkIncludeBed = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this._lblRegExTitle = new System.Windows.Forms.Label();
            this._lblRoomNo = new System.Windows.Forms.Label();
            this.chkIgnoreOldRx = new System.Windows.Forms.CheckBox();
            this.chkIgnoreFutureStartRenewal = new System.Windows.Forms.CheckBox();
            this.chkIgnoreFutureStart = new System.Windows.Forms.CheckBox();
            this.chkTreatStartAsCycle = new System.Windows.Forms.CheckBox();
            this.chkIncludeFloor = new System.Windows.Forms.CheckBox();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tpFolder = new System.Windows.Forms.TabPage();
            this.txtFileExt = new System.Windows.Forms.TextBox();
            this._lblFileExt = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtArchiveHours = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnPickMonitorDir = new System.Windows.Forms.Button();
            this._lblSeconds = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.txtDelaySeconds = new System.Windows.Forms.TextBox();
            this._lblDelay = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tpCategories = new System.Windows.Forms.TabPage();
            this.categoryCodesEditControl1 = new GalsaNex.Pharmacy.DataInterface.UserControls.CategoryCodesEditControl();
            this.tpSchedules = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.timeCodeListEditControl1 = new GalsaNex.Pharmacy.DataInterface.UserControls.TimeCodeListEditControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ckUseMllpFormat = new System.Windows.Forms.CheckBox();
            this.tpAdvanced.SuspendLayout();
            this.tpConnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIPLookup)).BeginInit();
            this.tpGeneral.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tpFolder.SuspendLayout();
            this.tpCategories.SuspendLayout();
            this.tpSchedules.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this.ckUseMllpFormat);
            this.tpAdvanced.Controls.Add(this.ckAllowA08ToCreatePatient);
            this.tpAdvanced.Controls.Add(this.ckAllowOverwritingExisting);
            this.tpAdvanced.Controls.Add(this.chkUpdatePatientOnlyFromAdt);
            this.tpAdvanced.Controls.Add(this.ckAllowDobUpdate);
            this.tpAdvanced.Controls.Add(this._lblMonitorFolder);
            this.tpAdvanced.Controls.Add(this.chkSuppressErrors);
            this.tpAdvanced.Controls.Add(this.chkCommonTimes);
            this.tpAdvanced.Controls.Add(this.chkUseCACE);
            this.tpAdvanced.Controls.Add(this.chkProcessBatches);
            this.tpAdvanced.Controls.Add(this.txtMonitorFolder);
            this.tpAdvanced.Controls.Add(this.chkLogHL7);
            this.tpAdvanced.Controls.Add(this.btnSelectFile);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvanced.Size = new System.Drawing.Size(569, 278);
            this.tpAdvanced.TabIndex = 3;
            this.tpAdvanced.Text = "Advanced";
            this.tpAdvanced.UseVisualStyleBackColor = true;
            // 
            // ckAllowA08ToCreatePatient
            // 
            this.ckAllowA08ToCreatePatient.AutoSize = true;
            this.ckAllowA08ToCreatePatient.Location = new System.Drawing.Point(124, 223);
            this.ckAllowA08ToCreatePatient.Name = "ckAllowA08ToCreatePatient";
            this.ckAllowA08ToCreatePatient.Size = new System.Drawing.Size(231, 17);
            this.ckAllowA08ToCreatePatient.TabIndex = 43;
            this.ckAllowA08ToCreatePatient.Text = "Allow ADT^A08 messages to create patient";
            this.toolTip1.SetToolTip(this.ckAllowA08ToCreatePatient, "Default is unchecked. When the vendor system can only send ADT^A08 message\r\nand t" +
        "he resident does not exist this option (when checked) will allow the patient to " +
        "be created.");
            this.ckAllowA08ToCreatePatient.UseVisualStyleBackColor = true;
            this.ckAllowA08ToCreatePatient.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.ckAllowA08ToCreatePatient.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // ckAllowOverwritingExisting
            // 
            this.ckAllowOverwritingExisting.AutoSize = true;
            this.ckAllowOverwritingExisting.Location = new System.Drawing.Point(124, 200);
            this.ckAllowOverwritingExisting.Name = "ckAllowOverwritingExisting";
            this.ckAllowOverwritingExisting.Size = new System.Drawing.Size(276, 17);
            this.ckAllowOverwritingExisting.TabIndex = 42;
            this.ckAllowOverwritingExisting.Text = "Allow Smartflip to return orders with Future End Dates";
            this.toolTip1.SetToolTip(this.ckAllowOverwritingExisting, resources.GetString("ckAllowOverwritingExisting.ToolTip"));
            this.ckAllowOverwritingExisting.UseVisualStyleBackColor = true;
            this.ckAllowOverwritingExisting.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.ckAllowOverwritingExisting.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkUpdatePatientOnlyFromAdt
            // 
            this.chkUpdatePatientOnlyFromAdt.AutoSize = true;
            this.chkUpdatePatientOnlyFromAdt.Location = new System.Drawing.Point(124, 177);
            this.chkUpdatePatientOnlyFromAdt.Name = "chkUpdatePatientOnlyFromAdt";
            this.chkUpdatePatientOnlyFromAdt.Size = new System.Drawing.Size(240, 17);
            this.chkUpdatePatientOnlyFromAdt.TabIndex = 41;
            this.chkUpdatePatientOnlyFromAdt.Text = "Only update patient data from ADT messages";
            this.toolTip1.SetToolTip(this.chkUpdatePatientOnlyFromAdt, resources.GetString("chkUpdatePatientOnlyFromAdt.ToolTip"));
            this.chkUpdatePatientOnlyFromAdt.UseVisualStyleBackColor = true;
            this.chkUpdatePatientOnlyFromAdt.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkUpdatePatientOnlyFromAdt.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // ckAllowDobUpdate
            // 
            this.ckAllowDobUpdate.AutoSize = true;
            this.ckAllowDobUpdate.Location = new System.Drawing.Point(124, 154);
            this.ckAllowDobUpdate.Name = "ckAllowDobUpdate";
            this.ckAllowDobUpdate.Size = new System.Drawing.Size(156, 17);
            this.ckAllowDobUpdate.TabIndex = 40;
            this.ckAllowDobUpdate.Text = "Allow Date of Birth Updates";
            this.toolTip1.SetToolTip(this.ckAllowDobUpdate, "When checked, it will allow an ADT-A08 message to change\r\nthe existing patient DOB" +
        " to another value. Data Ownership rules\r\noverride this option.");
            this.ckAllowDobUpdate.UseVisualStyleBackColor = true;
            this.ckAllowDobUpdate.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.ckAllowDobUpdate.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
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
            // chkSuppressErrors
            // 
            this.chkSuppressErrors.AutoSize = true;
            this.chkSuppressErrors.Location = new System.Drawing.Point(124, 131);
            this.chkSuppressErrors.Name = "chkSuppressErrors";
            this.chkSuppressErrors.Size = new System.Drawing.Size(243, 17);
            this.chkSuppressErrors.TabIndex = 35;
            this.chkSuppressErrors.Text = "Suppress Error responses to Pharmacy system";
            this.toolTip1.SetToolTip(this.chkSuppressErrors, "This will suppress errors from being returned to the pharmacy system.  Use only w" +
        "hen advised by GalsaNex support.");
            this.chkSuppressErrors.UseVisualStyleBackColor = true;
            this.chkSuppressErrors.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkSuppressErrors.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkCommonTimes
            // 
            this.chkCommonTimes.AutoSize = true;
            this.chkCommonTimes.Location = new System.Drawing.Point(124, 108);
            this.chkCommonTimes.Name = "chkCommonTimes";
            this.chkCommonTimes.Size = new System.Drawing.Size(195, 17);
            this.chkCommonTimes.TabIndex = 35;
            this.chkCommonTimes.Text = "Enabled Common Times Processing";
            this.chkCommonTimes.UseVisualStyleBackColor = true;
            this.chkCommonTimes.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkCommonTimes.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkUseCACE
            // 
            this.chkUseCACE.AutoSize = true;
            this.chkUseCACE.Location = new System.Drawing.Point(124, 85);
            this.chkUseCACE.Name = "chkUseCACE";
            this.chkUseCACE.Size = new System.Drawing.Size(252, 17);
            this.chkUseCACE.TabIndex = 35;
            this.chkUseCACE.Text = "Use CA/CE instead of AA/AE in ACK responses";
            this.chkUseCACE.UseVisualStyleBackColor = true;
            this.chkUseCACE.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkUseCACE.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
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
            // txtMonitorFolder
            // 
            this.txtMonitorFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMonitorFolder.Location = new System.Drawing.Point(124, 13);
            this.txtMonitorFolder.Name = "txtMonitorFolder";
            this.txtMonitorFolder.Size = new System.Drawing.Size(409, 20);
            this.txtMonitorFolder.TabIndex = 8;
            this.txtMonitorFolder.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtMonitorFolder.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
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
            // btnSelectFile
            // 
            this.btnSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectFile.Location = new System.Drawing.Point(539, 11);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(24, 23);
            this.btnSelectFile.TabIndex = 20;
            this.btnSelectFile.Text = "...";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.btnPickMonitorDir_Click);
            // 
            // tpConnection
            // 
            this.tpConnection.Controls.Add(this.picIPLookup);
            this.tpConnection.Controls.Add(this.label2);
            this.tpConnection.Controls.Add(this.txtRemoteServerPort);
            this.tpConnection.Controls.Add(this.txtRemoteServerIP);
            this.tpConnection.Controls.Add(this.txtLocalPort);
            this.tpConnection.Controls.Add(this.txtLocalIPAddress);
            this.tpConnection.Controls.Add(this.label3);
            this.tpConnection.Controls.Add(this.label4);
            this.tpConnection.Controls.Add(this.label1);
            this.tpConnection.Location = new System.Drawing.Point(4, 22);
            this.tpConnection.Name = "tpConnection";
            this.tpConnection.Padding = new System.Windows.Forms.Padding(3);
            this.tpConnection.Size = new System.Drawing.Size(569, 263);
            this.tpConnection.TabIndex = 1;
            this.tpConnection.Text = "Connection";
            this.tpConnection.UseVisualStyleBackColor = true;
            // 
            // picIPLookup
            // 
            this.picIPLookup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picIPLookup.Image = ((System.Drawing.Image)(resources.GetObject("picIPLookup.Image")));
            this.picIPLookup.Location = new System.Drawing.Point(259, 21);
            this.picIPLookup.Name = "picIPLookup";
            this.picIPLookup.Size = new System.Drawing.Size(25, 24);
            this.picIPLookup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picIPLookup.TabIndex = 32;
            this.picIPLookup.TabStop = false;
            this.toolTip1.SetToolTip(this.picIPLookup, "Lookup IP Address for this computer.");
            this.picIPLookup.Click += new System.EventHandler(this.picIPLookup_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(145, 13);
            this.label2.TabIndex = 29;
            this.label2.Text = "Pharmacy Server IP Address:";
            // 
            // txtRemoteServerPort
            // 
            this.txtRemoteServerPort.Location = new System.Drawing.Point(324, 56);
            this.txtRemoteServerPort.Name = "txtRemoteServerPort";
            this.txtRemoteServerPort.Size = new System.Drawing.Size(43, 20);
            this.txtRemoteServerPort.TabIndex = 27;
            this.txtRemoteServerPort.Text = "6002";
            this.txtRemoteServerPort.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtRemoteServerPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtRemoteServerIP
            // 
            this.txtRemoteServerIP.Location = new System.Drawing.Point(175, 56);
            this.txtRemoteServerIP.Name = "txtRemoteServerIP";
            this.txtRemoteServerIP.Size = new System.Drawing.Size(84, 20);
            this.txtRemoteServerIP.TabIndex = 30;
            this.txtRemoteServerIP.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtRemoteServerIP.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtLocalPort
            // 
            this.txtLocalPort.Location = new System.Drawing.Point(324, 23);
            this.txtLocalPort.Name = "txtLocalPort";
            this.txtLocalPort.Size = new System.Drawing.Size(43, 20);
            this.txtLocalPort.TabIndex = 7;
            this.txtLocalPort.Text = "6002";
            this.txtLocalPort.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtLocalPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtLocalIPAddress
            // 
            this.txtLocalIPAddress.Location = new System.Drawing.Point(175, 23);
            this.txtLocalIPAddress.Name = "txtLocalIPAddress";
            this.txtLocalIPAddress.Size = new System.Drawing.Size(84, 20);
            this.txtLocalIPAddress.TabIndex = 26;
            this.txtLocalIPAddress.Text = "localhost";
            this.toolTip1.SetToolTip(this.txtLocalIPAddress, "IP Address for computer that is running the GalsaNex interface service.");
            this.txtLocalIPAddress.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtLocalIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(289, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 28;
            this.label3.Text = "Port:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(155, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "GalsaNex Service IP Address:";
            this.toolTip1.SetToolTip(this.label4, "IP Address for computer that is running the GalsaNex interface service.");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(289, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Port:";
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.txtBarCodeRegEx);
            this.tpGeneral.Controls.Add(this.chkIncludeBed);
            this.tpGeneral.Controls.Add(this.label6);
            this.tpGeneral.Controls.Add(this._lblRegExTitle);
            this.tpGeneral.Controls.Add(this._lblRoomNo);
            this.tpGeneral.Controls.Add(this.chkIgnoreOldRx);
            this.tpGeneral.Controls.Add(this.chkIgnoreFutureStartRenewal);
            this.tpGeneral.Controls.Add(this.chkIgnoreFutureStart);
            this.tpGeneral.Controls.Add(this.chkTreatStartAsCycle);
            this.tpGeneral.Controls.Add(this.chkIncludeFloor);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(569, 263);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // txtBarCodeRegEx
            // 
            this.txtBarCodeRegEx.Location = new System.Drawing.Point(150, 39);
            this.txtBarCodeRegEx.Name = "txtBarCodeRegEx";
            this.txtBarCodeRegEx.Size = new System.Drawing.Size(84, 20);
            this.txtBarCodeRegEx.TabIndex = 40;
            this.txtBarCodeRegEx.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtBarCodeRegEx.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkIncludeBed
            // 
            this.chkIncludeBed.AutoSize = true;
            this.chkIncludeBed.Location = new System.Drawing.Point(217, 15);
            this.chkIncludeBed.Name = "chkIncludeBed";
            this.chkIncludeBed.Size = new System.Drawing.Size(45, 17);
            this.chkIncludeBed.TabIndex = 38;
            this.chkIncludeBed.Text = "Bed";
            this.chkIncludeBed.UseVisualStyleBackColor = true;
            this.chkIncludeBed.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIncludeBed.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(240, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 13);
            this.label6.TabIndex = 37;
            this.label6.Text = "(optional)";
            // 
            // _lblRegExTitle
            // 
            this._lblRegExTitle.AutoSize = true;
            this._lblRegExTitle.Location = new System.Drawing.Point(7, 42);
            this._lblRegExTitle.Name = "_lblRegExTitle";
            this._lblRegExTitle.Size = new System.Drawing.Size(126, 13);
            this._lblRegExTitle.TabIndex = 37;
            this._lblRegExTitle.Text = "Apply RegEx to Barcode:";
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
            // chkIgnoreOldRx
            // 
            this.chkIgnoreOldRx.AutoSize = true;
            this.chkIgnoreOldRx.Location = new System.Drawing.Point(10, 124);
            this.chkIgnoreOldRx.Name = "chkIgnoreOldRx";
            this.chkIgnoreOldRx.Size = new System.Drawing.Size(498, 17);
            this.chkIgnoreOldRx.TabIndex = 36;
            this.chkIgnoreOldRx.Text = "Don\'t process HL7 messages for old RX numbers once they have been flipped to a ne" +
    "w RX number.";
            this.toolTip1.SetToolTip(this.chkIgnoreOldRx, resources.GetString("chkIgnoreOldRx.ToolTip"));
            this.chkIgnoreOldRx.UseVisualStyleBackColor = true;
            this.chkIgnoreOldRx.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIgnoreOldRx.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkIgnoreFutureStartRenewal
            // 
            this.chkIgnoreFutureStartRenewal.AutoSize = true;
            this.chkIgnoreFutureStartRenewal.Enabled = false;
            this.chkIgnoreFutureStartRenewal.Location = new System.Drawing.Point(154, 99);
            this.chkIgnoreFutureStartRenewal.Name = "chkIgnoreFutureStartRenewal";
            this.chkIgnoreFutureStartRenewal.Size = new System.Drawing.Size(252, 17);
            this.chkIgnoreFutureStartRenewal.TabIndex = 36;
            this.chkIgnoreFutureStartRenewal.Text = "Only ignore future start dates on renewed orders";
            this.chkIgnoreFutureStartRenewal.UseVisualStyleBackColor = true;
            this.chkIgnoreFutureStartRenewal.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIgnoreFutureStartRenewal.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkIgnoreFutureStart
            // 
            this.chkIgnoreFutureStart.AutoSize = true;
            this.chkIgnoreFutureStart.Location = new System.Drawing.Point(10, 99);
            this.chkIgnoreFutureStart.Name = "chkIgnoreFutureStart";
            this.chkIgnoreFutureStart.Size = new System.Drawing.Size(138, 17);
            this.chkIgnoreFutureStart.TabIndex = 36;
            this.chkIgnoreFutureStart.Text = "Ignore future start dates";
            this.chkIgnoreFutureStart.UseVisualStyleBackColor = true;
            this.chkIgnoreFutureStart.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIgnoreFutureStart.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkTreatStartAsCycle
            // 
            this.chkTreatStartAsCycle.AutoSize = true;
            this.chkTreatStartAsCycle.Location = new System.Drawing.Point(10, 76);
            this.chkTreatStartAsCycle.Name = "chkTreatStartAsCycle";
            this.chkTreatStartAsCycle.Size = new System.Drawing.Size(310, 17);
            this.chkTreatStartAsCycle.TabIndex = 36;
            this.chkTreatStartAsCycle.Text = "Treat Start Date sent via the interface as a Cycle Start Date.";
            this.chkTreatStartAsCycle.UseVisualStyleBackColor = true;
            this.chkTreatStartAsCycle.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkTreatStartAsCycle.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // chkIncludeFloor
            // 
            this.chkIncludeFloor.AutoSize = true;
            this.chkIncludeFloor.Location = new System.Drawing.Point(151, 15);
            this.chkIncludeFloor.Name = "chkIncludeFloor";
            this.chkIncludeFloor.Size = new System.Drawing.Size(49, 17);
            this.chkIncludeFloor.TabIndex = 36;
            this.chkIncludeFloor.Text = "Floor";
            this.chkIncludeFloor.UseVisualStyleBackColor = true;
            this.chkIncludeFloor.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.chkIncludeFloor.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.Add(this.tpGeneral);
            this.tabMain.Controls.Add(this.tpConnection);
            this.tabMain.Controls.Add(this.tpFolder);
            this.tabMain.Controls.Add(this.tpCategories);
            this.tabMain.Controls.Add(this.tpSchedules);
            this.tabMain.Controls.Add(this.tpAdvanced);
            this.tabMain.Location = new System.Drawing.Point(3, 3);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(577, 304);
            this.tabMain.TabIndex = 36;
            // 
            // tpFolder
            // 
            this.tpFolder.Controls.Add(this.txtFileExt);
            this.tpFolder.Controls.Add(this._lblFileExt);
            this.tpFolder.Controls.Add(this.label7);
            this.tpFolder.Controls.Add(this.txtArchiveHours);
            this.tpFolder.Controls.Add(this.label8);
            this.tpFolder.Controls.Add(this.btnPickMonitorDir);
            this.tpFolder.Controls.Add(this._lblSeconds);
            this.tpFolder.Controls.Add(this.textBox1);
            this.tpFolder.Controls.Add(this.txtDelaySeconds);
            this.tpFolder.Controls.Add(this._lblDelay);
            this.tpFolder.Controls.Add(this.label9);
            this.tpFolder.Location = new System.Drawing.Point(4, 22);
            this.tpFolder.Name = "tpFolder";
            this.tpFolder.Size = new System.Drawing.Size(569, 263);
            this.tpFolder.TabIndex = 5;
            this.tpFolder.Text = "Monitor Folder";
            this.tpFolder.UseVisualStyleBackColor = true;
            // 
            // txtFileExt
            // 
            this.txtFileExt.AcceptsReturn = true;
            this.txtFileExt.Location = new System.Drawing.Point(412, 36);
            this.txtFileExt.Name = "txtFileExt";
            this.txtFileExt.Size = new System.Drawing.Size(73, 20);
            this.txtFileExt.TabIndex = 37;
            this.txtFileExt.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtFileExt.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // _lblFileExt
            // 
            this._lblFileExt.AutoSize = true;
            this._lblFileExt.Location = new System.Drawing.Point(289, 39);
            this._lblFileExt.Name = "_lblFileExt";
            this._lblFileExt.Size = new System.Drawing.Size(125, 13);
            this._lblFileExt.TabIndex = 36;
            this._lblFileExt.Text = "Command File Extension:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(186, 63);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "hours";
            // 
            // txtArchiveHours
            // 
            this.txtArchiveHours.AcceptsReturn = true;
            this.txtArchiveHours.Location = new System.Drawing.Point(137, 60);
            this.txtArchiveHours.Name = "txtArchiveHours";
            this.txtArchiveHours.Size = new System.Drawing.Size(43, 20);
            this.txtArchiveHours.TabIndex = 34;
            this.txtArchiveHours.Text = "24";
            this.txtArchiveHours.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtArchiveHours.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(16, 63);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(95, 13);
            this.label8.TabIndex = 33;
            this.label8.Text = "Archive Files After ";
            // 
            // btnPickMonitorDir
            // 
            this.btnPickMonitorDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPickMonitorDir.Location = new System.Drawing.Point(461, 8);
            this.btnPickMonitorDir.Name = "btnPickMonitorDir";
            this.btnPickMonitorDir.Size = new System.Drawing.Size(24, 23);
            this.btnPickMonitorDir.TabIndex = 32;
            this.btnPickMonitorDir.Text = "...";
            this.btnPickMonitorDir.UseVisualStyleBackColor = true;
            this.btnPickMonitorDir.Click += new System.EventHandler(this.btnPickMonitorDir_Click_1);
            // 
            // _lblSeconds
            // 
            this._lblSeconds.AutoSize = true;
            this._lblSeconds.Location = new System.Drawing.Point(186, 39);
            this._lblSeconds.Name = "_lblSeconds";
            this._lblSeconds.Size = new System.Drawing.Size(47, 13);
            this._lblSeconds.TabIndex = 31;
            this._lblSeconds.Text = "seconds";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(137, 10);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(318, 20);
            this.textBox1.TabIndex = 30;
            this.textBox1.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.textBox1.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // txtDelaySeconds
            // 
            this.txtDelaySeconds.AcceptsReturn = true;
            this.txtDelaySeconds.Location = new System.Drawing.Point(137, 36);
            this.txtDelaySeconds.Name = "txtDelaySeconds";
            this.txtDelaySeconds.Size = new System.Drawing.Size(43, 20);
            this.txtDelaySeconds.TabIndex = 29;
            this.txtDelaySeconds.Text = "10";
            this.txtDelaySeconds.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtDelaySeconds.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // _lblDelay
            // 
            this._lblDelay.AutoSize = true;
            this._lblDelay.Location = new System.Drawing.Point(16, 39);
            this._lblDelay.Name = "_lblDelay";
            this._lblDelay.Size = new System.Drawing.Size(92, 13);
            this._lblDelay.TabIndex = 28;
            this._lblDelay.Text = "Delay Processing:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 13);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 13);
            this.label9.TabIndex = 27;
            this.label9.Text = "Monitor Folder:";
            // 
            // tpCategories
            // 
            this.tpCategories.Controls.Add(this.categoryCodesEditControl1);
            this.tpCategories.Location = new System.Drawing.Point(4, 22);
            this.tpCategories.Name = "tpCategories";
            this.tpCategories.Padding = new System.Windows.Forms.Padding(3);
            this.tpCategories.Size = new System.Drawing.Size(569, 263);
            this.tpCategories.TabIndex = 2;
            this.tpCategories.Text = "Categories";
            this.tpCategories.UseVisualStyleBackColor = true;
            // 
            // categoryCodesEditControl1
            // 
            this.categoryCodesEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoryCodesEditControl1.Location = new System.Drawing.Point(3, 3);
            this.categoryCodesEditControl1.Margin = new System.Windows.Forms.Padding(6);
            this.categoryCodesEditControl1.Name = "categoryCodesEditControl1";
            this.categoryCodesEditControl1.Size = new System.Drawing.Size(563, 257);
            this.categoryCodesEditControl1.TabIndex = 0;
            // 
            // tpSchedules
            // 
            this.tpSchedules.Controls.Add(this.label5);
            this.tpSchedules.Controls.Add(this.timeCodeListEditControl1);
            this.tpSchedules.Location = new System.Drawing.Point(4, 22);
            this.tpSchedules.Name = "tpSchedules";
            this.tpSchedules.Padding = new System.Windows.Forms.Padding(3);
            this.tpSchedules.Size = new System.Drawing.Size(569, 263);
            this.tpSchedules.TabIndex = 4;
            this.tpSchedules.Text = "Schedules";
            this.tpSchedules.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(402, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Custom Time Codes - These are used when using time codes like AM, HS, BID, etc.";
            // 
            // timeCodeListEditControl1
            // 
            this.timeCodeListEditControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timeCodeListEditControl1.Location = new System.Drawing.Point(6, 20);
            this.timeCodeListEditControl1.Margin = new System.Windows.Forms.Padding(6);
            this.timeCodeListEditControl1.Name = "timeCodeListEditControl1";
            this.timeCodeListEditControl1.SingleTimesOnly = false;
            this.timeCodeListEditControl1.Size = new System.Drawing.Size(557, 222);
            this.timeCodeListEditControl1.TabIndex = 0;
            // 
            // ckUseMllpFormat
            // 
            this.ckUseMllpFormat.AutoSize = true;
            this.ckUseMllpFormat.Location = new System.Drawing.Point(124, 246);
            this.ckUseMllpFormat.Name = "ckUseMllpFormat";
            this.ckUseMllpFormat.Size = new System.Drawing.Size(221, 17);
            this.ckUseMllpFormat.TabIndex = 44;
            this.ckUseMllpFormat.Text = "Apply MLLP format to outgoing messages";
            this.toolTip1.SetToolTip(this.ckUseMllpFormat, "Some vendors require MLLP format for messages they recieve. Pioneer RX is one exa" +
        "mple.");
            this.ckUseMllpFormat.UseVisualStyleBackColor = true;
            this.ckUseMllpFormat.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
            this.ckUseMllpFormat.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
            // 
            // ConfigurationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabMain);
            this.Name = "ConfigurationPanel";
            this.Size = new System.Drawing.Size(583, 294);
            this.tpAdvanced.ResumeLayout(false);
            this.tpAdvanced.PerformLayout();
            this.tpConnection.ResumeLayout(false);
            this.tpConnection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIPLookup)).EndInit();
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tpFolder.ResumeLayout(false);
            this.tpFolder.PerformLayout();
            this.tpCategories.ResumeLayout(false);
            this.tpSchedules.ResumeLayout(false);
            this.tpSchedules.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
