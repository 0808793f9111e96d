/*
 * A WinForms control that edits the settings of a FrameworkHL7DataProvider across General,
 * Connection, Literal Orders and Advanced tabs. LoadConfiguration copies the provider's values
 * into the controls at construction and again whenever the provider's Config raises DataReset.
 * Each check box, radio button, text box and the hours box raises OptionHasChanged while it is
 * edited, which marks the config as having pending changes. Its Validating event calls
 * UpdateProvider, which writes every control back to the provider. The _isLoading flag keeps the
 * control-filling done by LoadConfiguration from being counted as an edit or written back.
 */
using System;
using System.Windows.Forms;
using System.IO;
using GalsaNex.Pharmacy.DataInterface.Providers;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Framework
{
	public class ConfigurationPanel : UserControl
	{
		/// <summary>
		/// Provider whose properties the controls mirror; it is read on load and written on
		/// validation.
		/// </summary>
		FrameworkHL7DataProvider _provider;
		/// <summary>
		/// True only while LoadConfiguration runs, so the change handlers and UpdateProvider ignore
		/// the events that filling the controls raises.
		/// </summary>
		bool _isLoading = false;
		private global::System.ComponentModel.IContainer components;
		private global::System.Windows.Forms.TabPage tpAdvanced;
		private global::System.Windows.Forms.Label _lblMonitorFolder;
		private global::System.Windows.Forms.CheckBox chkProcessBatches;
		private global::System.Windows.Forms.TextBox txtMonitorFolder;
		private global::System.Windows.Forms.CheckBox chkLogHL7;
		private global::System.Windows.Forms.Button btnSelectFile;
		private global::System.Windows.Forms.TabPage tpConnection;
		private global::System.Windows.Forms.Label label2;
		private global::System.Windows.Forms.TextBox txtRemoteServerPort;
		private global::System.Windows.Forms.TextBox txtRemoteServerIP;
		private global::System.Windows.Forms.TextBox txtLocalPort;
		private global::System.Windows.Forms.TextBox txtLocalIPAddress;
		private global::System.Windows.Forms.Label label3;
		private global::System.Windows.Forms.Label label4;
		private global::System.Windows.Forms.Label label1;
		private global::System.Windows.Forms.TabPage tpGeneral;
		private global::System.Windows.Forms.RadioButton optBarcodeReorder;
		private global::System.Windows.Forms.RadioButton optBarcodeUseRX;
		private global::System.Windows.Forms.CheckBox chkIncludeBed;
		private global::System.Windows.Forms.Label label8;
		private global::System.Windows.Forms.Label _lblRoomNo;
		private global::System.Windows.Forms.CheckBox chkIncludeFloor;
		private global::System.Windows.Forms.TabControl tabMain;
		private global::System.Windows.Forms.TabPage tpCategories;
		private global::GalsaNex.Pharmacy.DataInterface.UserControls.CategoryCodesEditControl categoryCodesEditControl1;
		private global::System.Windows.Forms.Panel panel1;
		private global::System.Windows.Forms.CheckBox chkImportLiteralOrders;
		private global::System.Windows.Forms.CheckBox chkAllowRXMatch;
		private global::System.Windows.Forms.CheckBox chkImportRXNotes;
		private global::System.Windows.Forms.CheckBox chkUseTimesPerDay;
		private global::System.Windows.Forms.CheckBox chkDCNow;
		private global::System.Windows.Forms.ToolTip ttMain;
		private global::System.Windows.Forms.CheckBox chkTreatStartAsCycle;
		private global::System.Windows.Forms.PictureBox picIPLookup;
		private global::System.Windows.Forms.CheckBox chkCommonTimes;
		private global::System.Windows.Forms.CheckBox chkEnableLinkedRO;
		private global::System.Windows.Forms.CheckBox chkUseTQ1Start;
		private global::System.Windows.Forms.CheckBox chkUseZPIRXNumber;
		private global::System.Windows.Forms.CheckBox chkRequireZPI;
		private global::System.Windows.Forms.CheckBox chkTreatProfileAsSupply;
		private global::System.Windows.Forms.CheckBox chkIgnoreExtraDose;
		private global::System.Windows.Forms.CheckBox chkIncludeAdditionalRxLabel;
		private global::System.Windows.Forms.CheckBox chkSupressZPIError;
		private global::System.Windows.Forms.CheckBox chkUseMDDXDiagnosis;
		private global::System.Windows.Forms.CheckBox chkExcludeBlankStations;
		private global::System.Windows.Forms.CheckBox chkUseTranslatedLiterals;
		private global::System.Windows.Forms.CheckBox chkIgnoreFutureRecalled;
		private global::System.Windows.Forms.RadioButton optBarcodeUseBoth;
		private global::System.Windows.Forms.CheckBox chkDoNotFlipSupplyOrders;
		private global::System.Windows.Forms.CheckBox ckUseUniquePatientLookup;
		private global::System.Windows.Forms.CheckBox ckUseMessageCache;
		private global::System.Windows.Forms.NumericUpDown edAllowSmartflipDcHours;
		private global::System.Windows.Forms.Label label5;
		private global::System.Windows.Forms.Label label6;
		private global::System.Windows.Forms.CheckBox ckOnlyLastFilledOnRf;

		/// <summary>
		/// Order matters here: controls must exist before the handler is attached, and _provider
		/// must be set before LoadConfiguration reads it.
		/// </summary>
		public ConfigurationPanel(FrameworkHL7DataProvider provider)
		{
			InitializeComponent();

			_provider = provider;
			
			categoryCodesEditControl1.DataChanged += new EventHandler(categoryCodesEditControl1_DataChanged);
			LoadConfiguration();

			_provider.Config.DataReset += new System.EventHandler(Config_DataReset);

		}

		/// <summary>
		/// Reloads the controls when the provider's configuration is reset, discarding anything
		/// shown that was not written back.
		/// </summary>
		private void Config_DataReset(object sender, EventArgs e)
		{
			LoadConfiguration();
		}

		/// <summary>
		/// The try/finally clears _isLoading even if a provider getter or a control setter throws,
		/// so later edits are not ignored.
		/// </summary>
		private void LoadConfiguration()
		{
			_isLoading = true;
			try
			{
				txtMonitorFolder.Text = _provider.InputMessageFile;
				txtLocalIPAddress.Text = _provider.IPAddress;
				txtLocalPort.Text = _provider.ListenPortNumber.ToString();
				txtRemoteServerIP.Text = _provider.ServerIPAddress;
				txtRemoteServerPort.Text = _provider.ServerPortNumber.ToString();
				chkLogHL7.Checked = _provider.LogMessages;
				chkProcessBatches.Checked = _provider.SupportBatches;
				chkIncludeBed.Checked = _provider.IncludeBedIndicator;
				chkIncludeFloor.Checked = _provider.IncludeFloorIndicator;
				// All three radio buttons share panel1, so checking one unchecks the others, and
				// the last assignment wins. With UseRXNumberAsBarCode false and
				// UseBothRXandRoAsBarCode true, Reorder is checked first and is then unchecked
				// when Both is checked.
				optBarcodeUseRX.Checked = _provider.UseRXNumberAsBarCode;
				optBarcodeReorder.Checked = !_provider.UseRXNumberAsBarCode;
				optBarcodeUseBoth.Checked = _provider.UseBothRXandRoAsBarCode;

				chkUseTimesPerDay.Checked = _provider.ValidateTimesPerDay;
				chkImportRXNotes.Checked = _provider.IncludeRXNotes;
				chkAllowRXMatch.Checked = _provider.AllowRXMatch;
				chkImportLiteralOrders.Checked = _provider.ImportLiteralOrders;
				chkDCNow.Checked = _provider.DcCurrentDateTime;
				chkTreatStartAsCycle.Checked = _provider.TreatStartDateAsCycleDate;
				chkCommonTimes.Checked = _provider.SupportCommonTimes;
				chkEnableLinkedRO.Checked = _provider.SupportLinkedRO;
				chkUseTQ1Start.Checked = _provider.UseTQ1StartAlways;
				chkUseZPIRXNumber.Checked = _provider.UseZPIRXNumber;
				chkRequireZPI.Checked = _provider.RequireZPISegment;
				chkSupressZPIError.Checked = _provider.SuppressZPIError;
				chkTreatProfileAsSupply.Checked = _provider.TreatProfileAsSupply;
				chkIgnoreExtraDose.Checked = _provider.ExcludeExtraDoses;
				chkIncludeAdditionalRxLabel.Checked = _provider.IncludeAdditionalRxLabel;
				chkUseMDDXDiagnosis.Checked = _provider.UseMDDXDiagnosis;
				chkExcludeBlankStations.Checked = _provider.ExcludeBlankStationIdPatients;
				chkUseTranslatedLiterals.Checked = _provider.UseExpandedLiteralSIG;
				chkIgnoreFutureRecalled.Checked = _provider.IgnoreFutureDateRecalledOrders;
				chkDoNotFlipSupplyOrders.Checked = _provider.DoNotFlipSupplyOrders;

				// Setting Checked on chkImportLiteralOrders and chkRequireZPI above still runs
				// OptionHasChanged, which enables or disables the category editor and the ZPI
				// error box even while loading.
				categoryCodesEditControl1.DisplayCategories(_provider.CategoryList);

				ckUseUniquePatientLookup.Checked = _provider.UseUniquePatientLookup;
				// NumericUpDown throws ArgumentOutOfRangeException if the value is outside its 0
				// to 168 range, so the provider's hours value must be within that range.
				edAllowSmartflipDcHours.Value = _provider.AllowFlipDcOrdersHours;

				ckOnlyLastFilledOnRf.Checked = _provider.OnlyApplyLastFillFromRf;
			}
			finally
			{
				_isLoading = false;
			}
		}

		/// <summary>
		/// Forwards edits made in the category list as a Config data-changed event. This handler
		/// does not set IsPendingChanges.
		/// </summary>
		void categoryCodesEditControl1_DataChanged(object sender, EventArgs e)
		{
			_provider.Config.FireDataChangedEvent();
		}

		/// <summary>
		/// Shared Validating handler for the edit controls. Leaving any one of them writes the
		/// whole form to the provider, not just that control.
		/// </summary>
		private void txtData_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			UpdateProvider();
		}

		/// <summary>
		/// Skipped while loading. Otherwise every control is copied to its provider property in one
		/// pass.
		/// </summary>
		private void UpdateProvider()
		{
			if (!_isLoading)
			{
				_provider.InputMessageFile = txtMonitorFolder.Text;
				_provider.IPAddress = this.txtLocalIPAddress.Text;
				int port;
				// A port that does not parse, such as "abc" or an empty box, leaves the provider's
				// previous port unchanged. The same local variable is reused for the server port.
				if (int.TryParse(this.txtLocalPort.Text, out port))
					_provider.ListenPortNumber = port;
				_provider.ServerIPAddress = txtRemoteServerIP.Text;
				if (int.TryParse(txtRemoteServerPort.Text, out port))
					_provider.ServerPortNumber = port;
				_provider.LogMessages = chkLogHL7.Checked;
				_provider.SupportBatches = chkProcessBatches.Checked;
				_provider.IncludeBedIndicator = chkIncludeBed.Checked;
				_provider.IncludeFloorIndicator = chkIncludeFloor.Checked;
				// Only two flags are stored for three radio buttons. Choosing Both stores UseRX
				// false and UseBoth true, which LoadConfiguration maps back to Reorder and then
				// Both.
				_provider.UseRXNumberAsBarCode = optBarcodeUseRX.Checked;
				_provider.UseBothRXandRoAsBarCode = optBarcodeUseBoth.Checked;

				_provider.ValidateTimesPerDay = chkUseTimesPerDay.Checked;
				_provider.IncludeRXNotes = chkImportRXNotes.Checked;
				_provider.AllowRXMatch = chkAllowRXMatch.Checked;
				_provider.ImportLiteralOrders = chkImportLiteralOrders.Checked;
				_provider.DcCurrentDateTime = chkDCNow.Checked;
				_provider.TreatStartDateAsCycleDate = chkTreatStartAsCycle.Checked;
				_provider.SupportCommonTimes = chkCommonTimes.Checked;
				_provider.SupportLinkedRO = chkEnableLinkedRO.Checked;
				_provider.UseTQ1StartAlways = chkUseTQ1Start.Checked;
				_provider.UseZPIRXNumber = chkUseZPIRXNumber.Checked;
				_provider.RequireZPISegment = chkRequireZPI.Checked;
				_provider.SuppressZPIError = chkSupressZPIError.Checked;
				_provider.TreatProfileAsSupply = chkTreatProfileAsSupply.Checked;
				_provider.ExcludeExtraDoses = chkIgnoreExtraDose.Checked;
				_provider.IncludeAdditionalRxLabel = chkIncludeAdditionalRxLabel.Checked;
				_provider.UseMDDXDiagnosis = chkUseMDDXDiagnosis.Checked;
				_provider.ExcludeBlankStationIdPatients = chkExcludeBlankStations.Checked;
				_provider.UseExpandedLiteralSIG = chkUseTranslatedLiterals.Checked;
				_provider.IgnoreFutureDateRecalledOrders = chkIgnoreFutureRecalled.Checked;
				_provider.DoNotFlipSupplyOrders = chkDoNotFlipSupplyOrders.Checked;
				_provider.UseUniquePatientLookup = ckUseUniquePatientLookup.Checked;

				// The box has no decimal places, so the conversion yields the whole number shown,
				// from 0 to 168.
				_provider.AllowFlipDcOrdersHours = Convert.ToInt32(edAllowSmartflipDcHours.Value);

				_provider.OnlyApplyLastFillFromRf = ckOnlyLastFilledOnRf.Checked;
			}
		}

		/// <summary>
		/// Lets the user choose the test messaging file. Any exception, including one thrown by a
		/// provider setter, is shown in a message box instead of propagating.
		/// </summary>
		private void btnPickMonitorDir_Click(object sender, EventArgs e)
		{
			try
			{
				// The using has no braces, so it covers the whole if statement, and the dialog is
				// disposed after its result is handled.
				using (OpenFileDialog dlg = new OpenFileDialog())

				if (dlg.ShowDialog(this.ParentForm) == DialogResult.OK)
				{
					txtMonitorFolder.Text = dlg.FileName;
					// Setting Text from code does not raise Validating, so the handler is called
					// directly to push the new path to the provider. TextChanged has already
					// marked the change as pending.
					txtData_Validating(txtMonitorFolder, new System.ComponentModel.CancelEventArgs());
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.ToString());
			}
		}

		private void picIPLookup_Click(object sender, EventArgs e)
		{
			// The dialog receives the current address and returns the text to show. The provider
			// is updated at once because no Validating event follows this click.
			txtLocalIPAddress.Text = DataInterface.Forms.SelectLocalIPAddressDialog.PromptForIPAddress(this.ParentForm, txtLocalIPAddress.Text);
			_provider.IPAddress = txtLocalIPAddress.Text;
		}

		/// <summary>
		/// Shared change handler for the edit controls. It enables dependent controls before the
		/// _isLoading check, so they stay in step during loads as well.
		/// </summary>
		private void OptionHasChanged(object sender, System.EventArgs e)
		{
			if (sender is CheckBox)
			{
				if (sender == chkImportLiteralOrders)
				{
					// The category editor starts disabled and is usable only while literal orders
					// are imported.
					categoryCodesEditControl1.Enabled = chkImportLiteralOrders.Checked;
				}
				if (sender == chkRequireZPI)
				{
					// Suppressing the ZPI error applies only when the ZPI segment is required.
					chkSupressZPIError.Enabled = chkRequireZPI.Checked;
				}
			}

			// Only real user edits mark the config dirty and raise its data-changed event.
			if (!_isLoading)
			{
				_provider.Config.IsPendingChanges = true;
				_provider.Config.FireDataChangedEvent();
			}
		}

		/// <summary>
		/// Typed digits do not change Value until the box commits them, so key presses are treated
		/// as a change at once.
		/// </summary>
		private void edAllowSmartflipDcHours_KeyPress(object sender, KeyPressEventArgs e)
		{
			OptionHasChanged(sender, EventArgs.Empty);
		}

		/// <summary>
		/// Disposes the designer container, which owns the tooltip, before the base control
		/// disposes its child controls.
		/// </summary>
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
		/// Designer-built layout. Besides placing the controls, it sets the starting state that the
		/// handlers rely on: the category editor and chkSupressZPIError start disabled, the hours
		/// box is limited to 168, and each option control is wired to OptionHasChanged and
		/// txtData_Validating.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationPanel));
			this.tpAdvanced = new System.Windows.Forms.TabPage();
			this.label6 = new System.Windows.Forms.Label();
			this.edAllowSmartflipDcHours = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.ckUseMessageCache = new System.Windows.Forms.CheckBox();
			this.ckUseUniquePatientLookup = new System.Windows.Forms.CheckBox();
			this.chkDoNotFlipSupplyOrders = new System.Windows.Forms.CheckBox();
			this.chkEnableLinkedRO = new System.Windows.Forms.CheckBox();
			this.chkCommonTimes = new System.Windows.Forms.CheckBox();
			this.chkSupressZPIError = new System.Windows.Forms.CheckBox();
			this.chkRequireZPI = new System.Windows.Forms.CheckBox();
			this.chkUseZPIRXNumber = new System.Windows.Forms.CheckBox();
			this.chkUseTQ1Start = new System.Windows.Forms.CheckBox();
			this.chkTreatStartAsCycle = new System.Windows.Forms.CheckBox();
			this._lblMonitorFolder = new System.Windows.Forms.Label();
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
			this.chkIgnoreFutureRecalled = new System.Windows.Forms.CheckBox();
			this.chkExcludeBlankStations = new System.Windows.Forms.CheckBox();
			this.chkUseMDDXDiagnosis = new System.Windows.Forms.CheckBox();
			this.chkIgnoreExtraDose = new System.Windows.Forms.CheckBox();
			this.chkTreatProfileAsSupply = new System.Windows.Forms.CheckBox();
			this.chkAllowRXMatch = new System.Windows.Forms.CheckBox();
			this.chkDCNow = new System.Windows.Forms.CheckBox();
			this.chkIncludeAdditionalRxLabel = new System.Windows.Forms.CheckBox();
			this.chkImportRXNotes = new System.Windows.Forms.CheckBox();
			this.chkUseTimesPerDay = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.optBarcodeReorder = new System.Windows.Forms.RadioButton();
			this.optBarcodeUseBoth = new System.Windows.Forms.RadioButton();
			this.optBarcodeUseRX = new System.Windows.Forms.RadioButton();
			this.chkIncludeBed = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this._lblRoomNo = new System.Windows.Forms.Label();
			this.chkIncludeFloor = new System.Windows.Forms.CheckBox();
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tpCategories = new System.Windows.Forms.TabPage();
			this.chkUseTranslatedLiterals = new System.Windows.Forms.CheckBox();
			this.chkImportLiteralOrders = new System.Windows.Forms.CheckBox();
			this.categoryCodesEditControl1 = new GalsaNex.Pharmacy.DataInterface.UserControls.CategoryCodesEditControl();
			this.ttMain = new System.Windows.Forms.ToolTip(this.components);
			this.ckOnlyLastFilledOnRf = new System.Windows.Forms.CheckBox();
			this.tpAdvanced.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edAllowSmartflipDcHours)).BeginInit();
			this.tpConnection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picIPLookup)).BeginInit();
			this.tpGeneral.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tabMain.SuspendLayout();
			this.tpCategories.SuspendLayout();
			this.SuspendLayout();
			// 
			// tpAdvanced
			// 
			this.tpAdvanced.AutoScroll = true;
			this.tpAdvanced.Controls.Add(this.label6);
			this.tpAdvanced.Controls.Add(this.edAllowSmartflipDcHours);
			this.tpAdvanced.Controls.Add(this.label5);
			this.tpAdvanced.Controls.Add(this.ckUseMessageCache);
			this.tpAdvanced.Controls.Add(this.ckUseUniquePatientLookup);
			this.tpAdvanced.Controls.Add(this.chkDoNotFlipSupplyOrders);
			this.tpAdvanced.Controls.Add(this.chkEnableLinkedRO);
			this.tpAdvanced.Controls.Add(this.chkCommonTimes);
			this.tpAdvanced.Controls.Add(this.chkSupressZPIError);
			this.tpAdvanced.Controls.Add(this.chkRequireZPI);
			this.tpAdvanced.Controls.Add(this.chkUseZPIRXNumber);
			this.tpAdvanced.Controls.Add(this.chkUseTQ1Start);
			this.tpAdvanced.Controls.Add(this.chkTreatStartAsCycle);
			this.tpAdvanced.Controls.Add(this._lblMonitorFolder);
			this.tpAdvanced.Controls.Add(this.chkProcessBatches);
			this.tpAdvanced.Controls.Add(this.txtMonitorFolder);
			this.tpAdvanced.Controls.Add(this.chkLogHL7);
			this.tpAdvanced.Controls.Add(this.btnSelectFile);
			this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
			this.tpAdvanced.Name = "tpAdvanced";
			this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
			this.tpAdvanced.Size = new System.Drawing.Size(601, 393);
			this.tpAdvanced.TabIndex = 3;
			this.tpAdvanced.Text = "Advanced";
			this.tpAdvanced.UseVisualStyleBackColor = true;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(452, 290);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(70, 13);
			this.label6.TabIndex = 45;
			this.label6.Text = "(default is 24)";
			this.label6.Visible = false;
			// 
			// edAllowSmartflipDcHours
			// 
			this.edAllowSmartflipDcHours.Location = new System.Drawing.Point(363, 288);
			this.edAllowSmartflipDcHours.Maximum = new decimal(new int[] {
			168,
			0,
			0,
			0});
			this.edAllowSmartflipDcHours.Name = "edAllowSmartflipDcHours";
			this.edAllowSmartflipDcHours.Size = new System.Drawing.Size(83, 20);
			this.edAllowSmartflipDcHours.TabIndex = 44;
			this.edAllowSmartflipDcHours.Value = new decimal(new int[] {
			24,
			0,
			0,
			0});
			this.edAllowSmartflipDcHours.Visible = false;
			this.edAllowSmartflipDcHours.ValueChanged += new System.EventHandler(this.OptionHasChanged);
			this.edAllowSmartflipDcHours.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edAllowSmartflipDcHours_KeyPress);
			this.edAllowSmartflipDcHours.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(121, 290);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(241, 13);
			this.label5.TabIndex = 43;
			this.label5.Text = "Allow Smartflip of orders DC'd in the past (n) hours";
			this.label5.Visible = false;
			// 
			// ckUseMessageCache
			// 
			this.ckUseMessageCache.AutoSize = true;
			this.ckUseMessageCache.Location = new System.Drawing.Point(124, 270);
			this.ckUseMessageCache.Name = "ckUseMessageCache";
			this.ckUseMessageCache.Size = new System.Drawing.Size(246, 17);
			this.ckUseMessageCache.TabIndex = 41;
			this.ckUseMessageCache.Text = "Use Message Caching (default is Un-checked)";
			this.ttMain.SetToolTip(this.ckUseMessageCache, "When checked, this option will instruct the Socket listener\r\nto keep a copy of each message in the MessageCache\r\ndirectory until it can be processed without error.");
			this.ckUseMessageCache.UseVisualStyleBackColor = true;
			this.ckUseMessageCache.Visible = false;
			this.ckUseMessageCache.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.ckUseMessageCache.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// ckUseUniquePatientLookup
			// 
			this.ckUseUniquePatientLookup.AutoSize = true;
			this.ckUseUniquePatientLookup.Location = new System.Drawing.Point(124, 247);
			this.ckUseUniquePatientLookup.Name = "ckUseUniquePatientLookup";
			this.ckUseUniquePatientLookup.Size = new System.Drawing.Size(308, 17);
			this.ckUseUniquePatientLookup.TabIndex = 40;
			this.ckUseUniquePatientLookup.Text = "Use Unique Patient Lookup instead of ALC Resident Cache";
			this.ttMain.SetToolTip(this.ckUseUniquePatientLookup, resources.GetString("ckUseUniquePatientLookup.ToolTip"));
			this.ckUseUniquePatientLookup.UseVisualStyleBackColor = true;
			this.ckUseUniquePatientLookup.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.ckUseUniquePatientLookup.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkDoNotFlipSupplyOrders
			// 
			this.chkDoNotFlipSupplyOrders.AutoSize = true;
			this.chkDoNotFlipSupplyOrders.Location = new System.Drawing.Point(124, 224);
			this.chkDoNotFlipSupplyOrders.Name = "chkDoNotFlipSupplyOrders";
			this.chkDoNotFlipSupplyOrders.Size = new System.Drawing.Size(298, 17);
			this.chkDoNotFlipSupplyOrders.TabIndex = 39;
			this.chkDoNotFlipSupplyOrders.Text = "Do NOT Use Smart-Flip for New Orders marked as Supply";
			this.chkDoNotFlipSupplyOrders.UseVisualStyleBackColor = true;
			this.chkDoNotFlipSupplyOrders.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkDoNotFlipSupplyOrders.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkEnableLinkedRO
			// 
			this.chkEnableLinkedRO.AutoSize = true;
			this.chkEnableLinkedRO.Location = new System.Drawing.Point(124, 131);
			this.chkEnableLinkedRO.Name = "chkEnableLinkedRO";
			this.chkEnableLinkedRO.Size = new System.Drawing.Size(175, 17);
			this.chkEnableLinkedRO.TabIndex = 38;
			this.chkEnableLinkedRO.Text = "Enable Linked RO Functionality";
			this.chkEnableLinkedRO.UseVisualStyleBackColor = true;
			this.chkEnableLinkedRO.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkEnableLinkedRO.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkCommonTimes
			// 
			this.chkCommonTimes.AutoSize = true;
			this.chkCommonTimes.Location = new System.Drawing.Point(124, 108);
			this.chkCommonTimes.Name = "chkCommonTimes";
			this.chkCommonTimes.Size = new System.Drawing.Size(195, 17);
			this.chkCommonTimes.TabIndex = 38;
			this.chkCommonTimes.Text = "Enabled Common Times Processing";
			this.chkCommonTimes.UseVisualStyleBackColor = true;
			this.chkCommonTimes.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkCommonTimes.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkSupressZPIError
			// 
			this.chkSupressZPIError.AutoSize = true;
			this.chkSupressZPIError.Enabled = false;
			this.chkSupressZPIError.Location = new System.Drawing.Point(258, 200);
			this.chkSupressZPIError.Name = "chkSupressZPIError";
			this.chkSupressZPIError.Size = new System.Drawing.Size(197, 17);
			this.chkSupressZPIError.TabIndex = 37;
			this.chkSupressZPIError.Text = "Suppress ZPI error in HL7 response.";
			this.chkSupressZPIError.UseVisualStyleBackColor = true;
			this.chkSupressZPIError.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkSupressZPIError.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkRequireZPI
			// 
			this.chkRequireZPI.AutoSize = true;
			this.chkRequireZPI.Location = new System.Drawing.Point(124, 200);
			this.chkRequireZPI.Name = "chkRequireZPI";
			this.chkRequireZPI.Size = new System.Drawing.Size(128, 17);
			this.chkRequireZPI.TabIndex = 37;
			this.chkRequireZPI.Text = "Require ZPI Segment";
			this.chkRequireZPI.UseVisualStyleBackColor = true;
			this.chkRequireZPI.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkRequireZPI.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkUseZPIRXNumber
			// 
			this.chkUseZPIRXNumber.AutoSize = true;
			this.chkUseZPIRXNumber.Location = new System.Drawing.Point(124, 177);
			this.chkUseZPIRXNumber.Name = "chkUseZPIRXNumber";
			this.chkUseZPIRXNumber.Size = new System.Drawing.Size(192, 17);
			this.chkUseZPIRXNumber.TabIndex = 37;
			this.chkUseZPIRXNumber.Text = "Get RX Number from ZPI Segment.";
			this.chkUseZPIRXNumber.UseVisualStyleBackColor = true;
			this.chkUseZPIRXNumber.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkUseZPIRXNumber.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkUseTQ1Start
			// 
			this.chkUseTQ1Start.AutoSize = true;
			this.chkUseTQ1Start.Location = new System.Drawing.Point(124, 154);
			this.chkUseTQ1Start.Name = "chkUseTQ1Start";
			this.chkUseTQ1Start.Size = new System.Drawing.Size(361, 17);
			this.chkUseTQ1Start.TabIndex = 37;
			this.chkUseTQ1Start.Text = "Use TQ1 segment Start Date(s) ALWAYS, even if after order start date.";
			this.chkUseTQ1Start.UseVisualStyleBackColor = true;
			this.chkUseTQ1Start.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkUseTQ1Start.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkTreatStartAsCycle
			// 
			this.chkTreatStartAsCycle.AutoSize = true;
			this.chkTreatStartAsCycle.Location = new System.Drawing.Point(124, 85);
			this.chkTreatStartAsCycle.Name = "chkTreatStartAsCycle";
			this.chkTreatStartAsCycle.Size = new System.Drawing.Size(310, 17);
			this.chkTreatStartAsCycle.TabIndex = 37;
			this.chkTreatStartAsCycle.Text = "Treat Start Date sent via the interface as a Cycle Start Date.";
			this.ttMain.SetToolTip(this.chkTreatStartAsCycle, "This will prevent the start date from being modified once it is initially uploaded.");
			this.chkTreatStartAsCycle.UseVisualStyleBackColor = true;
			this.chkTreatStartAsCycle.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkTreatStartAsCycle.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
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
			this.txtMonitorFolder.Size = new System.Drawing.Size(457, 20);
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
			this.btnSelectFile.Location = new System.Drawing.Point(726, 11);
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
			this.tpConnection.Size = new System.Drawing.Size(601, 393);
			this.tpConnection.TabIndex = 1;
			this.tpConnection.Text = "Connection";
			this.tpConnection.UseVisualStyleBackColor = true;
			// 
			// picIPLookup
			// 
			this.picIPLookup.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picIPLookup.Image = ((System.Drawing.Image)(resources.GetObject("picIPLookup.Image")));
			this.picIPLookup.Location = new System.Drawing.Point(284, 21);
			this.picIPLookup.Name = "picIPLookup";
			this.picIPLookup.Size = new System.Drawing.Size(25, 24);
			this.picIPLookup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picIPLookup.TabIndex = 31;
			this.picIPLookup.TabStop = false;
			this.ttMain.SetToolTip(this.picIPLookup, "Lookup IP Address for this computer.");
			this.picIPLookup.Click += new System.EventHandler(this.picIPLookup_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(23, 59);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(139, 13);
			this.label2.TabIndex = 29;
			this.label2.Text = "Framework HL7 IP Address:";
			// 
			// txtRemoteServerPort
			// 
			this.txtRemoteServerPort.Location = new System.Drawing.Point(342, 56);
			this.txtRemoteServerPort.Name = "txtRemoteServerPort";
			this.txtRemoteServerPort.Size = new System.Drawing.Size(43, 20);
			this.txtRemoteServerPort.TabIndex = 27;
			this.txtRemoteServerPort.Text = "6002";
			this.txtRemoteServerPort.TextChanged += new System.EventHandler(this.OptionHasChanged);
			this.txtRemoteServerPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// txtRemoteServerIP
			// 
			this.txtRemoteServerIP.Location = new System.Drawing.Point(187, 56);
			this.txtRemoteServerIP.Name = "txtRemoteServerIP";
			this.txtRemoteServerIP.Size = new System.Drawing.Size(96, 20);
			this.txtRemoteServerIP.TabIndex = 30;
			this.txtRemoteServerIP.TextChanged += new System.EventHandler(this.OptionHasChanged);
			this.txtRemoteServerIP.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// txtLocalPort
			// 
			this.txtLocalPort.Location = new System.Drawing.Point(342, 23);
			this.txtLocalPort.Name = "txtLocalPort";
			this.txtLocalPort.Size = new System.Drawing.Size(43, 20);
			this.txtLocalPort.TabIndex = 7;
			this.txtLocalPort.Text = "6002";
			this.txtLocalPort.TextChanged += new System.EventHandler(this.OptionHasChanged);
			this.txtLocalPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// txtLocalIPAddress
			// 
			this.txtLocalIPAddress.Location = new System.Drawing.Point(187, 23);
			this.txtLocalIPAddress.Name = "txtLocalIPAddress";
			this.txtLocalIPAddress.Size = new System.Drawing.Size(96, 20);
			this.txtLocalIPAddress.TabIndex = 26;
			this.txtLocalIPAddress.Text = "localhost";
			this.txtLocalIPAddress.TextChanged += new System.EventHandler(this.OptionHasChanged);
			this.txtLocalIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(307, 59);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(29, 13);
			this.label3.TabIndex = 28;
			this.label3.Text = "Port:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(23, 26);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(155, 13);
			this.label4.TabIndex = 25;
			this.label4.Text = "GalsaNex Service IP Address:";
			this.ttMain.SetToolTip(this.label4, "IP Address for computer that is running the GalsaNex interface service.");
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(307, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 13);
			this.label1.TabIndex = 23;
			this.label1.Text = "Port:";
			// 
			// tpGeneral
			// 
			this.tpGeneral.AutoScroll = true;
			this.tpGeneral.Controls.Add(this.ckOnlyLastFilledOnRf);
			this.tpGeneral.Controls.Add(this.chkIgnoreFutureRecalled);
			this.tpGeneral.Controls.Add(this.chkExcludeBlankStations);
			this.tpGeneral.Controls.Add(this.chkUseMDDXDiagnosis);
			this.tpGeneral.Controls.Add(this.chkIgnoreExtraDose);
			this.tpGeneral.Controls.Add(this.chkTreatProfileAsSupply);
			this.tpGeneral.Controls.Add(this.chkAllowRXMatch);
			this.tpGeneral.Controls.Add(this.chkDCNow);
			this.tpGeneral.Controls.Add(this.chkIncludeAdditionalRxLabel);
			this.tpGeneral.Controls.Add(this.chkImportRXNotes);
			this.tpGeneral.Controls.Add(this.chkUseTimesPerDay);
			this.tpGeneral.Controls.Add(this.panel1);
			this.tpGeneral.Controls.Add(this.chkIncludeBed);
			this.tpGeneral.Controls.Add(this.label8);
			this.tpGeneral.Controls.Add(this._lblRoomNo);
			this.tpGeneral.Controls.Add(this.chkIncludeFloor);
			this.tpGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tpGeneral.Size = new System.Drawing.Size(601, 393);
			this.tpGeneral.TabIndex = 0;
			this.tpGeneral.Text = "General";
			this.tpGeneral.UseVisualStyleBackColor = true;
			// 
			// chkIgnoreFutureRecalled
			// 
			this.chkIgnoreFutureRecalled.AutoSize = true;
			this.chkIgnoreFutureRecalled.Location = new System.Drawing.Point(23, 269);
			this.chkIgnoreFutureRecalled.Name = "chkIgnoreFutureRecalled";
			this.chkIgnoreFutureRecalled.Size = new System.Drawing.Size(232, 17);
			this.chkIgnoreFutureRecalled.TabIndex = 44;
			this.chkIgnoreFutureRecalled.Text = "Ignore future start dates for Recalled Orders";
			this.ttMain.SetToolTip(this.chkIgnoreFutureRecalled, "When an order is Recalled in Framework with a Linked RO, we will assume that the order is already active even when the date on the new order is in the future.");
			this.chkIgnoreFutureRecalled.UseVisualStyleBackColor = true;
			this.chkIgnoreFutureRecalled.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkIgnoreFutureRecalled.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkExcludeBlankStations
			// 
			this.chkExcludeBlankStations.AutoSize = true;
			this.chkExcludeBlankStations.Location = new System.Drawing.Point(23, 246);
			this.chkExcludeBlankStations.Name = "chkExcludeBlankStations";
			this.chkExcludeBlankStations.Size = new System.Drawing.Size(279, 17);
			this.chkExcludeBlankStations.TabIndex = 44;
			this.chkExcludeBlankStations.Text = "Don't import Residents with blank Nursing Station ID's";
			this.ttMain.SetToolTip(this.chkExcludeBlankStations, "If selected, all Nursing stations must have an external nursing station ID defined for the GalsaNex interface.");
			this.chkExcludeBlankStations.UseVisualStyleBackColor = true;
			this.chkExcludeBlankStations.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkExcludeBlankStations.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkUseMDDXDiagnosis
			// 
			this.chkUseMDDXDiagnosis.AutoSize = true;
			this.chkUseMDDXDiagnosis.Location = new System.Drawing.Point(23, 223);
			this.chkUseMDDXDiagnosis.Name = "chkUseMDDXDiagnosis";
			this.chkUseMDDXDiagnosis.Size = new System.Drawing.Size(220, 17);
			this.chkUseMDDXDiagnosis.TabIndex = 44;
			this.chkUseMDDXDiagnosis.Text = "Use MDDX instead of ICD9 for Diagnosis";
			this.chkUseMDDXDiagnosis.UseVisualStyleBackColor = true;
			this.chkUseMDDXDiagnosis.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkUseMDDXDiagnosis.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkIgnoreExtraDose
			// 
			this.chkIgnoreExtraDose.AutoSize = true;
			this.chkIgnoreExtraDose.Location = new System.Drawing.Point(23, 200);
			this.chkIgnoreExtraDose.Name = "chkIgnoreExtraDose";
			this.chkIgnoreExtraDose.Size = new System.Drawing.Size(173, 17);
			this.chkIgnoreExtraDose.TabIndex = 44;
			this.chkIgnoreExtraDose.Text = "Don't import 'Extra Dose' orders";
			this.chkIgnoreExtraDose.UseVisualStyleBackColor = true;
			this.chkIgnoreExtraDose.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkIgnoreExtraDose.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkTreatProfileAsSupply
			// 
			this.chkTreatProfileAsSupply.AutoSize = true;
			this.chkTreatProfileAsSupply.Location = new System.Drawing.Point(23, 177);
			this.chkTreatProfileAsSupply.Name = "chkTreatProfileAsSupply";
			this.chkTreatProfileAsSupply.Size = new System.Drawing.Size(298, 17);
			this.chkTreatProfileAsSupply.TabIndex = 44;
			this.chkTreatProfileAsSupply.Text = "Treat Profile-Only orders as SUPPLY Orders (Don't Import)";
			this.chkTreatProfileAsSupply.UseVisualStyleBackColor = true;
			this.chkTreatProfileAsSupply.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkTreatProfileAsSupply.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkAllowRXMatch
			// 
			this.chkAllowRXMatch.Location = new System.Drawing.Point(23, 150);
			this.chkAllowRXMatch.Name = "chkAllowRXMatch";
			this.chkAllowRXMatch.Size = new System.Drawing.Size(383, 21);
			this.chkAllowRXMatch.TabIndex = 42;
			this.chkAllowRXMatch.Text = "Allow order matching by RX Number";
			this.ttMain.SetToolTip(this.chkAllowRXMatch, "Since Framework allows Duplicate RX numbers for the same patient, only enable this as part of data transition or if instructed to do so by GalsaNex staff.");
			this.chkAllowRXMatch.UseVisualStyleBackColor = true;
			this.chkAllowRXMatch.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkAllowRXMatch.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkDCNow
			// 
			this.chkDCNow.Location = new System.Drawing.Point(23, 126);
			this.chkDCNow.Name = "chkDCNow";
			this.chkDCNow.Size = new System.Drawing.Size(383, 21);
			this.chkDCNow.TabIndex = 43;
			this.chkDCNow.Text = "Set DC Date to the Current Date/Time when DC Date is Yesterday";
			this.ttMain.SetToolTip(this.chkDCNow, "By default, Framework LTC DCs orders as of yesterday when Recalling orders.  This will cause the DC date for these orders to be set to the current date/time instead.");
			this.chkDCNow.UseVisualStyleBackColor = true;
			this.chkDCNow.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkDCNow.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkIncludeAdditionalRxLabel
			// 
			this.chkIncludeAdditionalRxLabel.Location = new System.Drawing.Point(286, 103);
			this.chkIncludeAdditionalRxLabel.Name = "chkIncludeAdditionalRxLabel";
			this.chkIncludeAdditionalRxLabel.Size = new System.Drawing.Size(205, 21);
			this.chkIncludeAdditionalRxLabel.TabIndex = 43;
			this.chkIncludeAdditionalRxLabel.Text = "Include Additional RX Label Text";
			this.chkIncludeAdditionalRxLabel.UseVisualStyleBackColor = true;
			this.chkIncludeAdditionalRxLabel.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkIncludeAdditionalRxLabel.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkImportRXNotes
			// 
			this.chkImportRXNotes.Location = new System.Drawing.Point(23, 103);
			this.chkImportRXNotes.Name = "chkImportRXNotes";
			this.chkImportRXNotes.Size = new System.Drawing.Size(383, 21);
			this.chkImportRXNotes.TabIndex = 43;
			this.chkImportRXNotes.Text = "Include Notice and Rx Label Text in Instructions.";
			this.chkImportRXNotes.UseVisualStyleBackColor = true;
			this.chkImportRXNotes.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkImportRXNotes.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkUseTimesPerDay
			// 
			this.chkUseTimesPerDay.Location = new System.Drawing.Point(23, 76);
			this.chkUseTimesPerDay.Name = "chkUseTimesPerDay";
			this.chkUseTimesPerDay.Size = new System.Drawing.Size(359, 28);
			this.chkUseTimesPerDay.TabIndex = 41;
			this.chkUseTimesPerDay.Text = "Use 'Times Per Day' to validate number of admin times on orders.";
			this.ttMain.SetToolTip(this.chkUseTimesPerDay, "Uses ZPIseg.TimesPerDay");
			this.chkUseTimesPerDay.UseVisualStyleBackColor = true;
			this.chkUseTimesPerDay.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkUseTimesPerDay.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.optBarcodeReorder);
			this.panel1.Controls.Add(this.optBarcodeUseBoth);
			this.panel1.Controls.Add(this.optBarcodeUseRX);
			this.panel1.Location = new System.Drawing.Point(118, 38);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(433, 27);
			this.panel1.TabIndex = 40;
			// 
			// optBarcodeReorder
			// 
			this.optBarcodeReorder.AutoSize = true;
			this.optBarcodeReorder.Location = new System.Drawing.Point(3, 3);
			this.optBarcodeReorder.Name = "optBarcodeReorder";
			this.optBarcodeReorder.Size = new System.Drawing.Size(103, 17);
			this.optBarcodeReorder.TabIndex = 39;
			this.optBarcodeReorder.TabStop = true;
			this.optBarcodeReorder.Text = "Reorder Number";
			this.optBarcodeReorder.UseVisualStyleBackColor = true;
			this.optBarcodeReorder.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.optBarcodeReorder.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// optBarcodeUseBoth
			// 
			this.optBarcodeUseBoth.AutoSize = true;
			this.optBarcodeUseBoth.Location = new System.Drawing.Point(237, 4);
			this.optBarcodeUseBoth.Name = "optBarcodeUseBoth";
			this.optBarcodeUseBoth.Size = new System.Drawing.Size(173, 17);
			this.optBarcodeUseBoth.TabIndex = 39;
			this.optBarcodeUseBoth.TabStop = true;
			this.optBarcodeUseBoth.Text = "BOTH RX and Reorder number";
			this.optBarcodeUseBoth.UseVisualStyleBackColor = true;
			this.optBarcodeUseBoth.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.optBarcodeUseBoth.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// optBarcodeUseRX
			// 
			this.optBarcodeUseRX.AutoSize = true;
			this.optBarcodeUseRX.Location = new System.Drawing.Point(138, 3);
			this.optBarcodeUseRX.Name = "optBarcodeUseRX";
			this.optBarcodeUseRX.Size = new System.Drawing.Size(80, 17);
			this.optBarcodeUseRX.TabIndex = 39;
			this.optBarcodeUseRX.TabStop = true;
			this.optBarcodeUseRX.Text = "RX Number";
			this.optBarcodeUseRX.UseVisualStyleBackColor = true;
			this.optBarcodeUseRX.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.optBarcodeUseRX.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// chkIncludeBed
			// 
			this.chkIncludeBed.AutoSize = true;
			this.chkIncludeBed.Location = new System.Drawing.Point(231, 15);
			this.chkIncludeBed.Name = "chkIncludeBed";
			this.chkIncludeBed.Size = new System.Drawing.Size(45, 17);
			this.chkIncludeBed.TabIndex = 38;
			this.chkIncludeBed.Text = "Bed";
			this.chkIncludeBed.UseVisualStyleBackColor = true;
			this.chkIncludeBed.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkIncludeBed.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(20, 42);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(91, 13);
			this.label8.TabIndex = 37;
			this.label8.Text = "For Barcode, use:";
			// 
			// _lblRoomNo
			// 
			this._lblRoomNo.AutoSize = true;
			this._lblRoomNo.Location = new System.Drawing.Point(20, 15);
			this._lblRoomNo.Name = "_lblRoomNo";
			this._lblRoomNo.Size = new System.Drawing.Size(139, 13);
			this._lblRoomNo.TabIndex = 37;
			this._lblRoomNo.Text = "For Room Number, include: ";
			// 
			// chkIncludeFloor
			// 
			this.chkIncludeFloor.AutoSize = true;
			this.chkIncludeFloor.Location = new System.Drawing.Point(165, 15);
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
			this.tabMain.Controls.Add(this.tpCategories);
			this.tabMain.Controls.Add(this.tpAdvanced);
			this.tabMain.Location = new System.Drawing.Point(3, 3);
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size(609, 419);
			this.tabMain.TabIndex = 36;
			// 
			// tpCategories
			// 
			this.tpCategories.Controls.Add(this.chkUseTranslatedLiterals);
			this.tpCategories.Controls.Add(this.chkImportLiteralOrders);
			this.tpCategories.Controls.Add(this.categoryCodesEditControl1);
			this.tpCategories.Location = new System.Drawing.Point(4, 22);
			this.tpCategories.Name = "tpCategories";
			this.tpCategories.Padding = new System.Windows.Forms.Padding(3, 30, 3, 3);
			this.tpCategories.Size = new System.Drawing.Size(601, 393);
			this.tpCategories.TabIndex = 2;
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
			this.chkUseTranslatedLiterals.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.chkUseTranslatedLiterals.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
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
			this.chkImportLiteralOrders.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// categoryCodesEditControl1
			// 
			this.categoryCodesEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.categoryCodesEditControl1.Enabled = false;
			this.categoryCodesEditControl1.Location = new System.Drawing.Point(3, 30);
			this.categoryCodesEditControl1.Name = "categoryCodesEditControl1";
			this.categoryCodesEditControl1.Size = new System.Drawing.Size(595, 360);
			this.categoryCodesEditControl1.TabIndex = 0;
			// 
			// ckOnlyLastFilledOnRf
			// 
			this.ckOnlyLastFilledOnRf.AutoSize = true;
			this.ckOnlyLastFilledOnRf.Location = new System.Drawing.Point(23, 292);
			this.ckOnlyLastFilledOnRf.Name = "ckOnlyLastFilledOnRf";
			this.ckOnlyLastFilledOnRf.Size = new System.Drawing.Size(245, 17);
			this.ckOnlyLastFilledOnRf.TabIndex = 45;
			this.ckOnlyLastFilledOnRf.Text = "Only apply Last Filled for ORC.1=RF messages";
			this.ttMain.SetToolTip(this.ckOnlyLastFilledOnRf, "Do not apply Last Filled from ORC.9 to profile messages on an existing order. Only apply for ORC.1=RF or it is an actual New message.");
			this.ckOnlyLastFilledOnRf.UseVisualStyleBackColor = true;
			this.ckOnlyLastFilledOnRf.CheckedChanged += new System.EventHandler(this.OptionHasChanged);
			this.ckOnlyLastFilledOnRf.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validating);
			// 
			// ConfigurationPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabMain);
			this.Name = "ConfigurationPanel";
			this.Size = new System.Drawing.Size(615, 422);
			this.tpAdvanced.ResumeLayout(false);
			this.tpAdvanced.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.edAllowSmartflipDcHours)).EndInit();
			this.tpConnection.ResumeLayout(false);
			this.tpConnection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picIPLookup)).EndInit();
			this.tpGeneral.ResumeLayout(false);
			this.tpGeneral.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.tabMain.ResumeLayout(false);
			this.tpCategories.ResumeLayout(false);
			this.tpCategories.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
