using System.Windows.Forms;
using System;

namespace DortaRex.GalsaNex.UserControls.SettingTabs
{
	public partial class GeneralSettingsTabControl
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private TableLayoutPanel tlpGeneral;
		private Panel pnlGeneralLeft;
		private GroupBox gbBowelHealth;
		private Label lblBowelTwo;
		private Label lblBowelOne;
		private NumericUpDown udBowelAlarms;
		private Telerik.WinControls.UI.RadCheckBox chkEnableBowelHealthMonitoring;
		private GroupBox grpChartNotes;
		private Telerik.WinControls.UI.RadCheckBox chkForbidEditingChartNote;
		private Telerik.WinControls.UI.RadCheckBox chkEnableAssessFlag;
		private Telerik.WinControls.UI.RadCheckBox checkBoxEnableChartingNotes;
		private GroupBox groupPasswords;
		private Label lblDeviceLockNote;
		private Telerik.WinControls.UI.RadCheckBox chkRequireDeviceActivation;
		private Panel pnlStrongPasswordParams;
		private Label lblNonAplha;
		private NumericUpDown udStrongPasswordNonAlphaCount;
		private Label lblCharactersLong;
		private NumericUpDown udStrongPasswordLength;
		private Telerik.WinControls.UI.RadCheckBox chckbRequireStrongPassword;
		private Panel pnlPasswordsExpireDays;
		private NumericUpDown udPasswordsExpireDays;
		private Label lblDays;
		private Telerik.WinControls.UI.RadCheckBox chckbPasswordsExpire;
		private GroupBox grpPatientFields;
		private Telerik.WinControls.UI.RadCheckBox chkMedicalRecordNumber;
		private Telerik.WinControls.UI.RadCheckBox chkPrimaryPharmacy;
		private Telerik.WinControls.UI.RadCheckBox chkPhysicianRequired;
		private Telerik.WinControls.UI.RadCheckBox chkCodeStatusRequired;
		private Telerik.WinControls.UI.RadCheckBox chkDietRequired;
		private Telerik.WinControls.UI.RadCheckBox chkDiagnosesRequired;
		private Telerik.WinControls.UI.RadCheckBox chkAllergiesRequired;
		private GroupBox grpEmergencyMAR;
		private Label _lblEmergencyNote;
		private TextBox txtMARPassword;
		private Label lblEmergencyMAR;
		private Telerik.WinControls.UI.RadCheckBox chkEnableEmergencyMARs;
		private GroupBox TimeoutGroupBox;
		private Telerik.WinControls.UI.RadCheckBox RequirePasswordCheckbox;
		private Telerik.WinControls.UI.RadLabel MinutesLabel;
		private NumericUpDown AutoHideIntervalNumericUpDown;
		private Telerik.WinControls.UI.RadCheckBox AutoHideScreenCheckbox;
		private Panel pnlGeneralRight;
		private GroupBox pnlLevelOfObfuscation;
		private RadioButton optObfuscationLevel1;
		private RadioButton optObfuscationLevel2;
		private RadioButton optObfuscationLevel3;
		private RadioButton optObfuscationLevel4;
		private GroupBox gbIntakeOutput;
		private Telerik.WinControls.UI.RadCheckBox chkEnableIntakeOutput;
		private GroupBox grpWoundMgt;
		private Telerik.WinControls.UI.RadCheckBox chkEnableWoundMgt;
		private GroupBox grpLabMgt;
		private Telerik.WinControls.UI.RadCheckBox chkEnableLabMgt;
		private GroupBox groupShiftTime;
		private Panel pnlBehShifts;
		private Label label4;
		private TextBox txtShiftMessage;
		private DateTimePicker nightTo;
		private Panel pnlEvening;
		private DateTimePicker eveningTo;
		private DateTimePicker eveningFrom;
		private Label label10;
		private DateTimePicker nightFrom;
		private Label label6;
		private DateTimePicker dayTo;
		private Label label7;
		private DateTimePicker dayFrom;
		private Label label8;
		private Label label9;
		private RadioButton rad2Shift;
		private RadioButton rad3Shift;
		private Telerik.WinControls.UI.RadCheckBox chkBehaviorsEnabled;

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			tlpGeneral = new TableLayoutPanel();
			pnlGeneralLeft = new Panel();
			gbBowelHealth = new GroupBox();
			lblBowelTwo = new Label();
			lblBowelOne = new Label();
			udBowelAlarms = new NumericUpDown();
			chkEnableBowelHealthMonitoring = new Telerik.WinControls.UI.RadCheckBox();
			grpChartNotes = new GroupBox();
			chkForbidEditingChartNote = new Telerik.WinControls.UI.RadCheckBox();
			chkEnableAssessFlag = new Telerik.WinControls.UI.RadCheckBox();
			checkBoxEnableChartingNotes = new Telerik.WinControls.UI.RadCheckBox();
			groupPasswords = new GroupBox();
			lblDeviceLockNote = new Label();
			chkRequireDeviceActivation = new Telerik.WinControls.UI.RadCheckBox();
			pnlStrongPasswordParams = new Panel();
			lblNonAplha = new Label();
			udStrongPasswordNonAlphaCount = new NumericUpDown();
			lblCharactersLong = new Label();
			udStrongPasswordLength = new NumericUpDown();
			chckbRequireStrongPassword = new Telerik.WinControls.UI.RadCheckBox();
			pnlPasswordsExpireDays = new Panel();
			udPasswordsExpireDays = new NumericUpDown();
			lblDays = new Label();
			chckbPasswordsExpire = new Telerik.WinControls.UI.RadCheckBox();
			grpPatientFields = new GroupBox();
			chkMedicalRecordNumber = new Telerik.WinControls.UI.RadCheckBox();
			chkPrimaryPharmacy = new Telerik.WinControls.UI.RadCheckBox();
			chkPhysicianRequired = new Telerik.WinControls.UI.RadCheckBox();
			chkCodeStatusRequired = new Telerik.WinControls.UI.RadCheckBox();
			chkDietRequired = new Telerik.WinControls.UI.RadCheckBox();
			chkDiagnosesRequired = new Telerik.WinControls.UI.RadCheckBox();
			chkAllergiesRequired = new Telerik.WinControls.UI.RadCheckBox();
			grpEmergencyMAR = new GroupBox();
			_lblEmergencyNote = new Label();
			txtMARPassword = new TextBox();
			lblEmergencyMAR = new Label();
			chkEnableEmergencyMARs = new Telerik.WinControls.UI.RadCheckBox();
			TimeoutGroupBox = new GroupBox();
			RequirePasswordCheckbox = new Telerik.WinControls.UI.RadCheckBox();
			MinutesLabel = new Telerik.WinControls.UI.RadLabel();
			AutoHideIntervalNumericUpDown = new NumericUpDown();
			AutoHideScreenCheckbox = new Telerik.WinControls.UI.RadCheckBox();
			pnlGeneralRight = new Panel();
			pnlLevelOfObfuscation = new GroupBox();
			optObfuscationLevel1 = new RadioButton();
			optObfuscationLevel2 = new RadioButton();
			optObfuscationLevel3 = new RadioButton();
			optObfuscationLevel4 = new RadioButton();
			gbIntakeOutput = new GroupBox();
			chkEnableIntakeOutput = new Telerik.WinControls.UI.RadCheckBox();
			grpWoundMgt = new GroupBox();
			chkEnableWoundMgt = new Telerik.WinControls.UI.RadCheckBox();
			grpLabMgt = new GroupBox();
			chkEnableLabMgt = new Telerik.WinControls.UI.RadCheckBox();
			groupShiftTime = new GroupBox();
			pnlBehShifts = new Panel();
			label4 = new Label();
			txtShiftMessage = new TextBox();
			nightTo = new DateTimePicker();
			pnlEvening = new Panel();
			eveningTo = new DateTimePicker();
			eveningFrom = new DateTimePicker();
			label10 = new Label();
			nightFrom = new DateTimePicker();
			label6 = new Label();
			dayTo = new DateTimePicker();
			label7 = new Label();
			dayFrom = new DateTimePicker();
			label8 = new Label();
			label9 = new Label();
			rad2Shift = new RadioButton();
			rad3Shift = new RadioButton();
			chkBehaviorsEnabled = new Telerik.WinControls.UI.RadCheckBox();
			radPanel1.SuspendLayout();
			tlpGeneral.SuspendLayout();
			pnlGeneralLeft.SuspendLayout();
			gbBowelHealth.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)udBowelAlarms).BeginInit();
			((System.ComponentModel.ISupportInitialize)chkEnableBowelHealthMonitoring).BeginInit();
			grpChartNotes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)chkForbidEditingChartNote).BeginInit();
			((System.ComponentModel.ISupportInitialize)chkEnableAssessFlag).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkBoxEnableChartingNotes).BeginInit();
			groupPasswords.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)chkRequireDeviceActivation).BeginInit();
			pnlStrongPasswordParams.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)udStrongPasswordNonAlphaCount).BeginInit();
			((System.ComponentModel.ISupportInitialize)udStrongPasswordLength).BeginInit();
			((System.ComponentModel.ISupportInitialize)chckbRequireStrongPassword).BeginInit();
			pnlPasswordsExpireDays.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)udPasswordsExpireDays).BeginInit();
			((System.ComponentModel.ISupportInitialize)chckbPasswordsExpire).BeginInit();
			grpPatientFields.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)chkMedicalRecordNumber).BeginInit();
			((System.ComponentModel.ISupportInitialize)chkPrimaryPharmacy).BeginInit();
			((System.ComponentModel.ISupportInitialize)chkPhysicianRequired).BeginInit();
			((System.ComponentModel.ISupportInitialize)chkCodeStatusRequired).BeginInit();
			((System.ComponentModel.ISupportInitialize)chkDietRequired).BeginInit();
			((System.ComponentModel.ISupportInitialize)chkDiagnosesRequired).BeginInit();
			((System.ComponentModel.ISupportInitialize)chkAllergiesRequired).BeginInit();
			grpEmergencyMAR.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)chkEnableEmergencyMARs).BeginInit();
			TimeoutGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)RequirePasswordCheckbox).BeginInit();
			((System.ComponentModel.ISupportInitialize)MinutesLabel).BeginInit();
			((System.ComponentModel.ISupportInitialize)AutoHideIntervalNumericUpDown).BeginInit();
			((System.ComponentModel.ISupportInitialize)AutoHideScreenCheckbox).BeginInit();
			pnlGeneralRight.SuspendLayout();
			pnlLevelOfObfuscation.SuspendLayout();
			gbIntakeOutput.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)chkEnableIntakeOutput).BeginInit();
			grpWoundMgt.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)chkEnableWoundMgt).BeginInit();
			grpLabMgt.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)chkEnableLabMgt).BeginInit();
			groupShiftTime.SuspendLayout();
			pnlBehShifts.SuspendLayout();
			pnlEvening.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)chkBehaviorsEnabled).BeginInit();
			SuspendLayout();
			// 
			// radPanel1
			// 
			radPanel1.Controls.Add(tlpGeneral);
			radPanel1.Margin = new Padding(0);
			radPanel1.Padding = new Padding(0);
			radPanel1.Size = new System.Drawing.Size(790, 591);
			// 
			// tlpGeneral
			// 
			tlpGeneral.AutoScroll = true;
			tlpGeneral.AutoSize = true;
			tlpGeneral.ColumnCount = 5;
			tlpGeneral.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 446));
			tlpGeneral.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			tlpGeneral.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 306));
			tlpGeneral.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			tlpGeneral.ColumnStyles.Add(new ColumnStyle());
			tlpGeneral.Controls.Add(pnlGeneralLeft, 0, 0);
			tlpGeneral.Controls.Add(pnlGeneralRight, 2, 0);
			tlpGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			tlpGeneral.Location = new System.Drawing.Point(0, 0);
			tlpGeneral.Margin = new Padding(0);
			tlpGeneral.MinimumSize = new System.Drawing.Size(752, 0);
			tlpGeneral.Name = "tlpGeneral";
			tlpGeneral.RowCount = 1;
			tlpGeneral.RowStyles.Add(new RowStyle());
			tlpGeneral.Size = new System.Drawing.Size(790, 591);
			tlpGeneral.TabIndex = 1;
			// 
			// pnlGeneralLeft
			// 
			pnlGeneralLeft.AutoSize = true;
			tlpGeneral.SetColumnSpan(pnlGeneralLeft, 2);
			pnlGeneralLeft.Controls.Add(gbBowelHealth);
			pnlGeneralLeft.Controls.Add(grpChartNotes);
			pnlGeneralLeft.Controls.Add(groupPasswords);
			pnlGeneralLeft.Controls.Add(grpPatientFields);
			pnlGeneralLeft.Controls.Add(grpEmergencyMAR);
			pnlGeneralLeft.Controls.Add(TimeoutGroupBox);
			pnlGeneralLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlGeneralLeft.Location = new System.Drawing.Point(0, 0);
			pnlGeneralLeft.Margin = new Padding(0);
			pnlGeneralLeft.MinimumSize = new System.Drawing.Size(446, 0);
			pnlGeneralLeft.Name = "pnlGeneralLeft";
			pnlGeneralLeft.Padding = new Padding(4);
			pnlGeneralLeft.Size = new System.Drawing.Size(465, 591);
			pnlGeneralLeft.TabIndex = 0;
			// 
			// gbBowelHealth
			// 
			gbBowelHealth.Controls.Add(lblBowelTwo);
			gbBowelHealth.Controls.Add(lblBowelOne);
			gbBowelHealth.Controls.Add(udBowelAlarms);
			gbBowelHealth.Controls.Add(chkEnableBowelHealthMonitoring);
			gbBowelHealth.Dock = System.Windows.Forms.DockStyle.Top;
			gbBowelHealth.Location = new System.Drawing.Point(4, 379);
			gbBowelHealth.Margin = new Padding(4);
			gbBowelHealth.Name = "gbBowelHealth";
			gbBowelHealth.Size = new System.Drawing.Size(457, 69);
			gbBowelHealth.TabIndex = 7;
			gbBowelHealth.TabStop = false;
			gbBowelHealth.Text = " Bowel Health ";
			// 
			// lblBowelTwo
			// 
			lblBowelTwo.AutoSize = true;
			lblBowelTwo.Location = new System.Drawing.Point(338, 43);
			lblBowelTwo.Name = "lblBowelTwo";
			lblBowelTwo.Size = new System.Drawing.Size(33, 13);
			lblBowelTwo.TabIndex = 15;
			lblBowelTwo.Text = "hours";
			// 
			// lblBowelOne
			// 
			lblBowelOne.AutoSize = true;
			lblBowelOne.Location = new System.Drawing.Point(26, 43);
			lblBowelOne.Name = "lblBowelOne";
			lblBowelOne.Size = new System.Drawing.Size(225, 13);
			lblBowelOne.TabIndex = 14;
			lblBowelOne.Text = "Highlight when nothing has been recorded for ";
			// 
			// udBowelAlarms
			// 
			udBowelAlarms.Location = new System.Drawing.Point(281, 40);
			udBowelAlarms.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			udBowelAlarms.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			udBowelAlarms.Name = "udBowelAlarms";
			udBowelAlarms.Size = new System.Drawing.Size(51, 20);
			udBowelAlarms.TabIndex = 13;
			udBowelAlarms.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			udBowelAlarms.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// chkEnableBowelHealthMonitoring
			// 
			chkEnableBowelHealthMonitoring.BackColor = System.Drawing.SystemColors.ControlLightLight;
			chkEnableBowelHealthMonitoring.ForeColor = System.Drawing.Color.Black;
			chkEnableBowelHealthMonitoring.Location = new System.Drawing.Point(10, 20);
			chkEnableBowelHealthMonitoring.Name = "chkEnableBowelHealthMonitoring";
			// 
			// 
			// 
			chkEnableBowelHealthMonitoring.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 20, 100, 18);
			chkEnableBowelHealthMonitoring.Size = new System.Drawing.Size(182, 18);
			chkEnableBowelHealthMonitoring.TabIndex = 0;
			chkEnableBowelHealthMonitoring.Text = "Enable Bowel Health Monitoring";
			// 
			// grpChartNotes
			// 
			grpChartNotes.Controls.Add(chkForbidEditingChartNote);
			grpChartNotes.Controls.Add(chkEnableAssessFlag);
			grpChartNotes.Controls.Add(checkBoxEnableChartingNotes);
			grpChartNotes.Dock = System.Windows.Forms.DockStyle.Top;
			grpChartNotes.Location = new System.Drawing.Point(4, 314);
			grpChartNotes.Margin = new Padding(4);
			grpChartNotes.Name = "grpChartNotes";
			grpChartNotes.Size = new System.Drawing.Size(457, 65);
			grpChartNotes.TabIndex = 5;
			grpChartNotes.TabStop = false;
			grpChartNotes.Text = "Charting Notes";
			// 
			// chkForbidEditingChartNote
			// 
			chkForbidEditingChartNote.Location = new System.Drawing.Point(181, 38);
			chkForbidEditingChartNote.Name = "chkForbidEditingChartNote";
			chkForbidEditingChartNote.Size = new System.Drawing.Size(176, 18);
			chkForbidEditingChartNote.TabIndex = 2;
			chkForbidEditingChartNote.Text = "Prohibit editing Charting Notes";
			// 
			// chkEnableAssessFlag
			// 
			chkEnableAssessFlag.BackColor = System.Drawing.SystemColors.ControlLightLight;
			chkEnableAssessFlag.ForeColor = System.Drawing.Color.Black;
			chkEnableAssessFlag.Location = new System.Drawing.Point(181, 16);
			chkEnableAssessFlag.Name = "chkEnableAssessFlag";
			// 
			// 
			// 
			chkEnableAssessFlag.RootElement.ControlBounds = new System.Drawing.Rectangle(181, 16, 100, 18);
			chkEnableAssessFlag.RootElement.StretchHorizontally = true;
			chkEnableAssessFlag.RootElement.StretchVertically = true;
			chkEnableAssessFlag.Size = new System.Drawing.Size(194, 18);
			chkEnableAssessFlag.TabIndex = 1;
			chkEnableAssessFlag.Text = "Allow me to flag for re-assessment";
			chkEnableAssessFlag.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// checkBoxEnableChartingNotes
			// 
			checkBoxEnableChartingNotes.BackColor = System.Drawing.SystemColors.ControlLightLight;
			checkBoxEnableChartingNotes.ForeColor = System.Drawing.Color.Black;
			checkBoxEnableChartingNotes.Location = new System.Drawing.Point(10, 16);
			checkBoxEnableChartingNotes.Name = "checkBoxEnableChartingNotes";
			// 
			// 
			// 
			checkBoxEnableChartingNotes.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 16, 100, 18);
			checkBoxEnableChartingNotes.RootElement.StretchHorizontally = true;
			checkBoxEnableChartingNotes.RootElement.StretchVertically = true;
			checkBoxEnableChartingNotes.Size = new System.Drawing.Size(145, 18);
			checkBoxEnableChartingNotes.TabIndex = 0;
			checkBoxEnableChartingNotes.Text = "Enable Charting Notes";
			checkBoxEnableChartingNotes.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupPasswords
			// 
			groupPasswords.Controls.Add(lblDeviceLockNote);
			groupPasswords.Controls.Add(chkRequireDeviceActivation);
			groupPasswords.Controls.Add(pnlStrongPasswordParams);
			groupPasswords.Controls.Add(chckbRequireStrongPassword);
			groupPasswords.Controls.Add(pnlPasswordsExpireDays);
			groupPasswords.Controls.Add(chckbPasswordsExpire);
			groupPasswords.Dock = System.Windows.Forms.DockStyle.Top;
			groupPasswords.Location = new System.Drawing.Point(4, 200);
			groupPasswords.Margin = new Padding(4);
			groupPasswords.Name = "groupPasswords";
			groupPasswords.Size = new System.Drawing.Size(457, 114);
			groupPasswords.TabIndex = 4;
			groupPasswords.TabStop = false;
			groupPasswords.Text = "Passwords and Security";
			// 
			// lblDeviceLockNote
			// 
			lblDeviceLockNote.Location = new System.Drawing.Point(26, 88);
			lblDeviceLockNote.Name = "lblDeviceLockNote";
			lblDeviceLockNote.Size = new System.Drawing.Size(402, 21);
			lblDeviceLockNote.TabIndex = 7;
			lblDeviceLockNote.Text = "Note: Pharmacy and Corporate users will still be able to access on any device.";
			// 
			// chkRequireDeviceActivation
			// 
			chkRequireDeviceActivation.BackColor = System.Drawing.SystemColors.ControlLightLight;
			chkRequireDeviceActivation.ForeColor = System.Drawing.Color.Black;
			chkRequireDeviceActivation.Location = new System.Drawing.Point(10, 68);
			chkRequireDeviceActivation.Name = "chkRequireDeviceActivation";
			// 
			// 
			// 
			chkRequireDeviceActivation.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 68, 100, 18);
			chkRequireDeviceActivation.Size = new System.Drawing.Size(227, 18);
			chkRequireDeviceActivation.TabIndex = 5;
			chkRequireDeviceActivation.Text = "Require device activation for facility users";
			// 
			// pnlStrongPasswordParams
			// 
			pnlStrongPasswordParams.Controls.Add(lblNonAplha);
			pnlStrongPasswordParams.Controls.Add(udStrongPasswordNonAlphaCount);
			pnlStrongPasswordParams.Controls.Add(lblCharactersLong);
			pnlStrongPasswordParams.Controls.Add(udStrongPasswordLength);
			pnlStrongPasswordParams.Enabled = false;
			pnlStrongPasswordParams.Location = new System.Drawing.Point(109, 42);
			pnlStrongPasswordParams.Name = "pnlStrongPasswordParams";
			pnlStrongPasswordParams.Size = new System.Drawing.Size(318, 20);
			pnlStrongPasswordParams.TabIndex = 6;
			// 
			// lblNonAplha
			// 
			lblNonAplha.AutoSize = true;
			lblNonAplha.Location = new System.Drawing.Point(208, 4);
			lblNonAplha.Name = "lblNonAplha";
			lblNonAplha.Size = new System.Drawing.Size(107, 13);
			lblNonAplha.TabIndex = 4;
			lblNonAplha.Text = "non-alpha characters";
			// 
			// udStrongPasswordNonAlphaCount
			// 
			udStrongPasswordNonAlphaCount.Location = new System.Drawing.Point(173, 0);
			udStrongPasswordNonAlphaCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			udStrongPasswordNonAlphaCount.Name = "udStrongPasswordNonAlphaCount";
			udStrongPasswordNonAlphaCount.Size = new System.Drawing.Size(35, 20);
			udStrongPasswordNonAlphaCount.TabIndex = 4;
			udStrongPasswordNonAlphaCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// lblCharactersLong
			// 
			lblCharactersLong.AutoSize = true;
			lblCharactersLong.Location = new System.Drawing.Point(35, 4);
			lblCharactersLong.Name = "lblCharactersLong";
			lblCharactersLong.Size = new System.Drawing.Size(139, 13);
			lblCharactersLong.TabIndex = 2;
			lblCharactersLong.Text = "characters long and contain";
			// 
			// udStrongPasswordLength
			// 
			udStrongPasswordLength.Location = new System.Drawing.Point(0, 0);
			udStrongPasswordLength.Minimum = new decimal(new int[] { 6, 0, 0, 0 });
			udStrongPasswordLength.Name = "udStrongPasswordLength";
			udStrongPasswordLength.Size = new System.Drawing.Size(35, 20);
			udStrongPasswordLength.TabIndex = 3;
			udStrongPasswordLength.Value = new decimal(new int[] { 6, 0, 0, 0 });
			// 
			// chckbRequireStrongPassword
			// 
			chckbRequireStrongPassword.BackColor = System.Drawing.SystemColors.ControlLightLight;
			chckbRequireStrongPassword.ForeColor = System.Drawing.Color.Black;
			chckbRequireStrongPassword.Location = new System.Drawing.Point(10, 43);
			chckbRequireStrongPassword.Name = "chckbRequireStrongPassword";
			// 
			// 
			// 
			chckbRequireStrongPassword.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 43, 100, 18);
			chckbRequireStrongPassword.RootElement.StretchHorizontally = true;
			chckbRequireStrongPassword.RootElement.StretchVertically = true;
			chckbRequireStrongPassword.Size = new System.Drawing.Size(111, 18);
			chckbRequireStrongPassword.TabIndex = 2;
			chckbRequireStrongPassword.Text = "Must be at least";
			chckbRequireStrongPassword.ToggleStateChanged += chckbRequireStrongPassword_ToggleStateChanged;
			// 
			// pnlPasswordsExpireDays
			// 
			pnlPasswordsExpireDays.Controls.Add(udPasswordsExpireDays);
			pnlPasswordsExpireDays.Controls.Add(lblDays);
			pnlPasswordsExpireDays.Enabled = false;
			pnlPasswordsExpireDays.Location = new System.Drawing.Point(155, 16);
			pnlPasswordsExpireDays.Name = "pnlPasswordsExpireDays";
			pnlPasswordsExpireDays.Size = new System.Drawing.Size(88, 20);
			pnlPasswordsExpireDays.TabIndex = 4;
			// 
			// udPasswordsExpireDays
			// 
			udPasswordsExpireDays.Location = new System.Drawing.Point(0, 0);
			udPasswordsExpireDays.Name = "udPasswordsExpireDays";
			udPasswordsExpireDays.Size = new System.Drawing.Size(42, 20);
			udPasswordsExpireDays.TabIndex = 1;
			udPasswordsExpireDays.Value = new decimal(new int[] { 30, 0, 0, 0 });
			// 
			// lblDays
			// 
			lblDays.AutoSize = true;
			lblDays.Location = new System.Drawing.Point(48, 4);
			lblDays.Name = "lblDays";
			lblDays.Size = new System.Drawing.Size(29, 13);
			lblDays.TabIndex = 2;
			lblDays.Text = "days";
			// 
			// chckbPasswordsExpire
			// 
			chckbPasswordsExpire.BackColor = System.Drawing.SystemColors.ControlLightLight;
			chckbPasswordsExpire.ForeColor = System.Drawing.Color.Black;
			chckbPasswordsExpire.Location = new System.Drawing.Point(10, 19);
			chckbPasswordsExpire.Name = "chckbPasswordsExpire";
			// 
			// 
			// 
			chckbPasswordsExpire.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 19, 100, 18);
			chckbPasswordsExpire.RootElement.StretchHorizontally = true;
			chckbPasswordsExpire.RootElement.StretchVertically = true;
			chckbPasswordsExpire.Size = new System.Drawing.Size(143, 18);
			chckbPasswordsExpire.TabIndex = 0;
			chckbPasswordsExpire.Text = "Passwords expire after";
			chckbPasswordsExpire.ToggleStateChanged += chckbPasswordsExpire_ToggleStateChanged;
			// 
			// grpPatientFields
			// 
			grpPatientFields.Controls.Add(chkMedicalRecordNumber);
			grpPatientFields.Controls.Add(chkPrimaryPharmacy);
			grpPatientFields.Controls.Add(chkPhysicianRequired);
			grpPatientFields.Controls.Add(chkCodeStatusRequired);
			grpPatientFields.Controls.Add(chkDietRequired);
			grpPatientFields.Controls.Add(chkDiagnosesRequired);
			grpPatientFields.Controls.Add(chkAllergiesRequired);
			grpPatientFields.Dock = System.Windows.Forms.DockStyle.Top;
			grpPatientFields.Location = new System.Drawing.Point(4, 129);
			grpPatientFields.Margin = new Padding(4);
			grpPatientFields.Name = "grpPatientFields";
			grpPatientFields.Size = new System.Drawing.Size(457, 71);
			grpPatientFields.TabIndex = 3;
			grpPatientFields.TabStop = false;
			grpPatientFields.Text = " Make These Resident Fields Required ";
			// 
			// chkMedicalRecordNumber
			// 
			chkMedicalRecordNumber.Location = new System.Drawing.Point(10, 46);
			chkMedicalRecordNumber.Name = "chkMedicalRecordNumber";
			chkMedicalRecordNumber.Size = new System.Drawing.Size(155, 18);
			chkMedicalRecordNumber.TabIndex = 4;
			chkMedicalRecordNumber.Text = "$(Medical Record Number)";
			// 
			// chkPrimaryPharmacy
			// 
			chkPrimaryPharmacy.Location = new System.Drawing.Point(165, 46);
			chkPrimaryPharmacy.Name = "chkPrimaryPharmacy";
			chkPrimaryPharmacy.Size = new System.Drawing.Size(123, 18);
			chkPrimaryPharmacy.TabIndex = 5;
			chkPrimaryPharmacy.Text = "$(Primary Pharmacy)";
			// 
			// chkPhysicianRequired
			// 
			chkPhysicianRequired.Location = new System.Drawing.Point(294, 22);
			chkPhysicianRequired.Name = "chkPhysicianRequired";
			chkPhysicianRequired.Size = new System.Drawing.Size(79, 18);
			chkPhysicianRequired.TabIndex = 3;
			chkPhysicianRequired.Text = "$(Physician)";
			// 
			// chkCodeStatusRequired
			// 
			chkCodeStatusRequired.Location = new System.Drawing.Point(294, 46);
			chkCodeStatusRequired.Name = "chkCodeStatusRequired";
			chkCodeStatusRequired.Size = new System.Drawing.Size(79, 18);
			chkCodeStatusRequired.TabIndex = 4;
			chkCodeStatusRequired.Text = "Code status";
			// 
			// chkDietRequired
			// 
			chkDietRequired.Location = new System.Drawing.Point(222, 22);
			chkDietRequired.Name = "chkDietRequired";
			chkDietRequired.Size = new System.Drawing.Size(41, 18);
			chkDietRequired.TabIndex = 2;
			chkDietRequired.Text = "Diet";
			// 
			// chkDiagnosesRequired
			// 
			chkDiagnosesRequired.Location = new System.Drawing.Point(109, 22);
			chkDiagnosesRequired.Name = "chkDiagnosesRequired";
			chkDiagnosesRequired.Size = new System.Drawing.Size(72, 18);
			chkDiagnosesRequired.TabIndex = 1;
			chkDiagnosesRequired.Text = "Diagnoses";
			// 
			// chkAllergiesRequired
			// 
			chkAllergiesRequired.Location = new System.Drawing.Point(10, 22);
			chkAllergiesRequired.Name = "chkAllergiesRequired";
			chkAllergiesRequired.Size = new System.Drawing.Size(63, 18);
			chkAllergiesRequired.TabIndex = 0;
			chkAllergiesRequired.Text = "Allergies";
			// 
			// grpEmergencyMAR
			// 
			grpEmergencyMAR.Controls.Add(_lblEmergencyNote);
			grpEmergencyMAR.Controls.Add(txtMARPassword);
			grpEmergencyMAR.Controls.Add(lblEmergencyMAR);
			grpEmergencyMAR.Controls.Add(chkEnableEmergencyMARs);
			grpEmergencyMAR.Dock = System.Windows.Forms.DockStyle.Top;
			grpEmergencyMAR.Location = new System.Drawing.Point(4, 49);
			grpEmergencyMAR.Margin = new Padding(4);
			grpEmergencyMAR.Name = "grpEmergencyMAR";
			grpEmergencyMAR.Size = new System.Drawing.Size(457, 80);
			grpEmergencyMAR.TabIndex = 1;
			grpEmergencyMAR.TabStop = false;
			grpEmergencyMAR.Text = "Emergency MARs";
			// 
			// _lblEmergencyNote
			// 
			_lblEmergencyNote.Location = new System.Drawing.Point(23, 44);
			_lblEmergencyNote.Name = "_lblEmergencyNote";
			_lblEmergencyNote.Size = new System.Drawing.Size(394, 30);
			_lblEmergencyNote.TabIndex = 0;
			_lblEmergencyNote.Text = "NOTE:  You must enable the download on each computer where you want emergency MARs downloaded to.  This can be enabled in the Admin/Options menu.";
			// 
			// txtMARPassword
			// 
			txtMARPassword.Location = new System.Drawing.Point(307, 18);
			txtMARPassword.Name = "txtMARPassword";
			txtMARPassword.Size = new System.Drawing.Size(118, 20);
			txtMARPassword.TabIndex = 1;
			txtMARPassword.Visible = false;
			// 
			// lblEmergencyMAR
			// 
			lblEmergencyMAR.AutoSize = true;
			lblEmergencyMAR.Location = new System.Drawing.Point(218, 21);
			lblEmergencyMAR.Name = "lblEmergencyMAR";
			lblEmergencyMAR.Size = new System.Drawing.Size(83, 13);
			lblEmergencyMAR.TabIndex = 0;
			lblEmergencyMAR.Text = "MAR Password:";
			lblEmergencyMAR.Visible = false;
			// 
			// chkEnableEmergencyMARs
			// 
			chkEnableEmergencyMARs.BackColor = System.Drawing.SystemColors.ControlLightLight;
			chkEnableEmergencyMARs.ForeColor = System.Drawing.Color.Black;
			chkEnableEmergencyMARs.Location = new System.Drawing.Point(10, 20);
			chkEnableEmergencyMARs.Name = "chkEnableEmergencyMARs";
			// 
			// 
			// 
			chkEnableEmergencyMARs.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 20, 100, 18);
			chkEnableEmergencyMARs.RootElement.StretchHorizontally = true;
			chkEnableEmergencyMARs.RootElement.StretchVertically = true;
			chkEnableEmergencyMARs.Size = new System.Drawing.Size(202, 18);
			chkEnableEmergencyMARs.TabIndex = 0;
			chkEnableEmergencyMARs.Text = "Auto-Download Emergency MARs";
			chkEnableEmergencyMARs.ToggleStateChanged += chkEnableEmergencyMARs_ToggleStateChanged;
			// 
			// TimeoutGroupBox
			// 
			TimeoutGroupBox.Controls.Add(RequirePasswordCheckbox);
			TimeoutGroupBox.Controls.Add(MinutesLabel);
			TimeoutGroupBox.Controls.Add(AutoHideIntervalNumericUpDown);
			TimeoutGroupBox.Controls.Add(AutoHideScreenCheckbox);
			TimeoutGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			TimeoutGroupBox.Location = new System.Drawing.Point(4, 4);
			TimeoutGroupBox.Margin = new Padding(4);
			TimeoutGroupBox.Name = "TimeoutGroupBox";
			TimeoutGroupBox.Size = new System.Drawing.Size(457, 45);
			TimeoutGroupBox.TabIndex = 0;
			TimeoutGroupBox.TabStop = false;
			TimeoutGroupBox.Text = "Automated Timeout";
			// 
			// RequirePasswordCheckbox
			// 
			RequirePasswordCheckbox.BackColor = System.Drawing.SystemColors.ControlLightLight;
			RequirePasswordCheckbox.ForeColor = System.Drawing.Color.Black;
			RequirePasswordCheckbox.Location = new System.Drawing.Point(241, 19);
			RequirePasswordCheckbox.Name = "RequirePasswordCheckbox";
			// 
			// 
			// 
			RequirePasswordCheckbox.RootElement.ControlBounds = new System.Drawing.Rectangle(241, 19, 100, 18);
			RequirePasswordCheckbox.RootElement.StretchHorizontally = true;
			RequirePasswordCheckbox.RootElement.StretchVertically = true;
			RequirePasswordCheckbox.Size = new System.Drawing.Size(187, 18);
			RequirePasswordCheckbox.TabIndex = 2;
			RequirePasswordCheckbox.Text = "Require password when unhiding";
			RequirePasswordCheckbox.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// MinutesLabel
			// 
			MinutesLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
			MinutesLabel.ForeColor = System.Drawing.Color.Black;
			MinutesLabel.Location = new System.Drawing.Point(192, 19);
			MinutesLabel.Name = "MinutesLabel";
			// 
			// 
			// 
			MinutesLabel.RootElement.ControlBounds = new System.Drawing.Rectangle(192, 19, 100, 18);
			MinutesLabel.Size = new System.Drawing.Size(46, 18);
			MinutesLabel.TabIndex = 0;
			MinutesLabel.Text = "minutes";
			MinutesLabel.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// AutoHideIntervalNumericUpDown
			// 
			AutoHideIntervalNumericUpDown.Location = new System.Drawing.Point(143, 18);
			AutoHideIntervalNumericUpDown.Maximum = new decimal(new int[] { 120, 0, 0, 0 });
			AutoHideIntervalNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			AutoHideIntervalNumericUpDown.Name = "AutoHideIntervalNumericUpDown";
			AutoHideIntervalNumericUpDown.Size = new System.Drawing.Size(48, 20);
			AutoHideIntervalNumericUpDown.TabIndex = 1;
			AutoHideIntervalNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// AutoHideScreenCheckbox
			// 
			AutoHideScreenCheckbox.BackColor = System.Drawing.SystemColors.ControlLightLight;
			AutoHideScreenCheckbox.ForeColor = System.Drawing.Color.Black;
			AutoHideScreenCheckbox.Location = new System.Drawing.Point(10, 19);
			AutoHideScreenCheckbox.Name = "AutoHideScreenCheckbox";
			// 
			// 
			// 
			AutoHideScreenCheckbox.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 19, 100, 18);
			AutoHideScreenCheckbox.RootElement.StretchHorizontally = true;
			AutoHideScreenCheckbox.RootElement.StretchVertically = true;
			AutoHideScreenCheckbox.Size = new System.Drawing.Size(132, 18);
			AutoHideScreenCheckbox.TabIndex = 0;
			AutoHideScreenCheckbox.Text = "Auto-hide screen after";
			AutoHideScreenCheckbox.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlGeneralRight
			// 
			pnlGeneralRight.AutoSize = true;
			tlpGeneral.SetColumnSpan(pnlGeneralRight, 2);
			pnlGeneralRight.Controls.Add(pnlLevelOfObfuscation);
			pnlGeneralRight.Controls.Add(gbIntakeOutput);
			pnlGeneralRight.Controls.Add(grpWoundMgt);
			pnlGeneralRight.Controls.Add(grpLabMgt);
			pnlGeneralRight.Controls.Add(groupShiftTime);
			pnlGeneralRight.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlGeneralRight.Location = new System.Drawing.Point(465, 0);
			pnlGeneralRight.Margin = new Padding(0);
			pnlGeneralRight.MinimumSize = new System.Drawing.Size(306, 0);
			pnlGeneralRight.Name = "pnlGeneralRight";
			pnlGeneralRight.Padding = new Padding(4);
			pnlGeneralRight.Size = new System.Drawing.Size(325, 591);
			pnlGeneralRight.TabIndex = 1;
			// 
			// pnlLevelOfObfuscation
			// 
			pnlLevelOfObfuscation.Controls.Add(optObfuscationLevel1);
			pnlLevelOfObfuscation.Controls.Add(optObfuscationLevel2);
			pnlLevelOfObfuscation.Controls.Add(optObfuscationLevel3);
			pnlLevelOfObfuscation.Controls.Add(optObfuscationLevel4);
			pnlLevelOfObfuscation.Dock = System.Windows.Forms.DockStyle.Top;
			pnlLevelOfObfuscation.Location = new System.Drawing.Point(4, 329);
			pnlLevelOfObfuscation.Margin = new Padding(4);
			pnlLevelOfObfuscation.Name = "pnlLevelOfObfuscation";
			pnlLevelOfObfuscation.Size = new System.Drawing.Size(317, 122);
			pnlLevelOfObfuscation.TabIndex = 11;
			pnlLevelOfObfuscation.TabStop = false;
			pnlLevelOfObfuscation.Text = "Level of Obfuscation";
			// 
			// optObfuscationLevel1
			// 
			optObfuscationLevel1.AutoSize = true;
			optObfuscationLevel1.Location = new System.Drawing.Point(13, 20);
			optObfuscationLevel1.Name = "optObfuscationLevel1";
			optObfuscationLevel1.Size = new System.Drawing.Size(111, 17);
			optObfuscationLevel1.TabIndex = 13;
			optObfuscationLevel1.Tag = Objects.Business.Enums.ObfuscationLevelType.Level1;
			optObfuscationLevel1.Text = "Level 1: Full name";
			optObfuscationLevel1.UseVisualStyleBackColor = true;
			// 
			// optObfuscationLevel2
			// 
			optObfuscationLevel2.AutoSize = true;
			optObfuscationLevel2.Location = new System.Drawing.Point(13, 45);
			optObfuscationLevel2.Name = "optObfuscationLevel2";
			optObfuscationLevel2.Size = new System.Drawing.Size(180, 17);
			optObfuscationLevel2.TabIndex = 13;
			optObfuscationLevel2.Tag = Objects.Business.Enums.ObfuscationLevelType.Level2;
			optObfuscationLevel2.Text = "Level 2: First name and last initial";
			optObfuscationLevel2.UseVisualStyleBackColor = true;
			// 
			// optObfuscationLevel3
			// 
			optObfuscationLevel3.AutoSize = true;
			optObfuscationLevel3.Location = new System.Drawing.Point(13, 70);
			optObfuscationLevel3.Name = "optObfuscationLevel3";
			optObfuscationLevel3.Size = new System.Drawing.Size(273, 17);
			optObfuscationLevel3.TabIndex = 13;
			optObfuscationLevel3.Tag = Objects.Business.Enums.ObfuscationLevelType.Level3;
			optObfuscationLevel3.Text = "Level 3: First initial and first 3 characters of last name";
			optObfuscationLevel3.UseVisualStyleBackColor = true;
			// 
			// optObfuscationLevel4
			// 
			optObfuscationLevel4.AutoSize = true;
			optObfuscationLevel4.Location = new System.Drawing.Point(13, 95);
			optObfuscationLevel4.Name = "optObfuscationLevel4";
			optObfuscationLevel4.Size = new System.Drawing.Size(151, 17);
			optObfuscationLevel4.TabIndex = 13;
			optObfuscationLevel4.Tag = Objects.Business.Enums.ObfuscationLevelType.Level4;
			optObfuscationLevel4.Text = "Level 4: First and last initial";
			optObfuscationLevel4.UseVisualStyleBackColor = true;
			// 
			// gbIntakeOutput
			// 
			gbIntakeOutput.Controls.Add(chkEnableIntakeOutput);
			gbIntakeOutput.Dock = System.Windows.Forms.DockStyle.Top;
			gbIntakeOutput.Location = new System.Drawing.Point(4, 284);
			gbIntakeOutput.Margin = new Padding(4);
			gbIntakeOutput.Name = "gbIntakeOutput";
			gbIntakeOutput.Size = new System.Drawing.Size(317, 45);
			gbIntakeOutput.TabIndex = 11;
			gbIntakeOutput.TabStop = false;
			gbIntakeOutput.Text = "Intake/Output";
			// 
			// chkEnableIntakeOutput
			// 
			chkEnableIntakeOutput.BackColor = System.Drawing.SystemColors.ControlLightLight;
			chkEnableIntakeOutput.ForeColor = System.Drawing.Color.Black;
			chkEnableIntakeOutput.Location = new System.Drawing.Point(13, 16);
			chkEnableIntakeOutput.Margin = new Padding(4);
			chkEnableIntakeOutput.Name = "chkEnableIntakeOutput";
			// 
			// 
			// 
			chkEnableIntakeOutput.RootElement.ControlBounds = new System.Drawing.Rectangle(13, 16, 100, 18);
			chkEnableIntakeOutput.RootElement.StretchHorizontally = true;
			chkEnableIntakeOutput.RootElement.StretchVertically = true;
			chkEnableIntakeOutput.Size = new System.Drawing.Size(250, 22);
			chkEnableIntakeOutput.TabIndex = 0;
			chkEnableIntakeOutput.Text = "Enable Intake/Output";
			// 
			// grpWoundMgt
			// 
			grpWoundMgt.Controls.Add(chkEnableWoundMgt);
			grpWoundMgt.Dock = System.Windows.Forms.DockStyle.Top;
			grpWoundMgt.Location = new System.Drawing.Point(4, 239);
			grpWoundMgt.Margin = new Padding(4);
			grpWoundMgt.Name = "grpWoundMgt";
			grpWoundMgt.Size = new System.Drawing.Size(317, 45);
			grpWoundMgt.TabIndex = 12;
			grpWoundMgt.TabStop = false;
			grpWoundMgt.Text = "Wounds Management";
			// 
			// chkEnableWoundMgt
			// 
			chkEnableWoundMgt.BackColor = System.Drawing.SystemColors.ControlLightLight;
			chkEnableWoundMgt.ForeColor = System.Drawing.Color.Black;
			chkEnableWoundMgt.Location = new System.Drawing.Point(13, 16);
			chkEnableWoundMgt.Margin = new Padding(4);
			chkEnableWoundMgt.Name = "chkEnableWoundMgt";
			// 
			// 
			// 
			chkEnableWoundMgt.RootElement.ControlBounds = new System.Drawing.Rectangle(13, 16, 100, 18);
			chkEnableWoundMgt.RootElement.StretchHorizontally = true;
			chkEnableWoundMgt.RootElement.StretchVertically = true;
			chkEnableWoundMgt.Size = new System.Drawing.Size(250, 22);
			chkEnableWoundMgt.TabIndex = 0;
			chkEnableWoundMgt.Text = "Enable Wound Management";
			// 
			// grpLabMgt
			// 
			grpLabMgt.Controls.Add(chkEnableLabMgt);
			grpLabMgt.Dock = System.Windows.Forms.DockStyle.Top;
			grpLabMgt.Location = new System.Drawing.Point(4, 194);
			grpLabMgt.Margin = new Padding(4);
			grpLabMgt.Name = "grpLabMgt";
			grpLabMgt.Size = new System.Drawing.Size(317, 45);
			grpLabMgt.TabIndex = 13;
			grpLabMgt.TabStop = false;
			grpLabMgt.Text = "Lab Management";
			// 
			// chkEnableLabMgt
			// 
			chkEnableLabMgt.BackColor = System.Drawing.SystemColors.ControlLightLight;
			chkEnableLabMgt.ForeColor = System.Drawing.Color.Black;
			chkEnableLabMgt.Location = new System.Drawing.Point(13, 16);
			chkEnableLabMgt.Margin = new Padding(4);
			chkEnableLabMgt.Name = "chkEnableLabMgt";
			// 
			// 
			// 
			chkEnableLabMgt.RootElement.ControlBounds = new System.Drawing.Rectangle(13, 16, 100, 18);
			chkEnableLabMgt.RootElement.StretchHorizontally = true;
			chkEnableLabMgt.RootElement.StretchVertically = true;
			chkEnableLabMgt.Size = new System.Drawing.Size(250, 22);
			chkEnableLabMgt.TabIndex = 0;
			chkEnableLabMgt.Text = "Enable Lab Management";
			// 
			// groupShiftTime
			// 
			groupShiftTime.Controls.Add(pnlBehShifts);
			groupShiftTime.Controls.Add(chkBehaviorsEnabled);
			groupShiftTime.Dock = System.Windows.Forms.DockStyle.Top;
			groupShiftTime.Location = new System.Drawing.Point(4, 4);
			groupShiftTime.Margin = new Padding(4);
			groupShiftTime.Name = "groupShiftTime";
			groupShiftTime.Size = new System.Drawing.Size(317, 190);
			groupShiftTime.TabIndex = 8;
			groupShiftTime.TabStop = false;
			groupShiftTime.Text = "Behavior Management";
			// 
			// pnlBehShifts
			// 
			pnlBehShifts.Controls.Add(label4);
			pnlBehShifts.Controls.Add(txtShiftMessage);
			pnlBehShifts.Controls.Add(nightTo);
			pnlBehShifts.Controls.Add(pnlEvening);
			pnlBehShifts.Controls.Add(nightFrom);
			pnlBehShifts.Controls.Add(label6);
			pnlBehShifts.Controls.Add(dayTo);
			pnlBehShifts.Controls.Add(label7);
			pnlBehShifts.Controls.Add(dayFrom);
			pnlBehShifts.Controls.Add(label8);
			pnlBehShifts.Controls.Add(label9);
			pnlBehShifts.Controls.Add(rad2Shift);
			pnlBehShifts.Controls.Add(rad3Shift);
			pnlBehShifts.Enabled = false;
			pnlBehShifts.Location = new System.Drawing.Point(5, 37);
			pnlBehShifts.Name = "pnlBehShifts";
			pnlBehShifts.Size = new System.Drawing.Size(294, 146);
			pnlBehShifts.TabIndex = 12;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label4.Location = new System.Drawing.Point(19, 8);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(36, 13);
			label4.TabIndex = 12;
			label4.Text = "Shifts:";
			// 
			// txtShiftMessage
			// 
			txtShiftMessage.BackColor = System.Drawing.SystemColors.Window;
			txtShiftMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txtShiftMessage.Location = new System.Drawing.Point(6, 104);
			txtShiftMessage.Multiline = true;
			txtShiftMessage.Name = "txtShiftMessage";
			txtShiftMessage.ReadOnly = true;
			txtShiftMessage.Size = new System.Drawing.Size(282, 41);
			txtShiftMessage.TabIndex = 11;
			txtShiftMessage.Text = "Shifts cannot span midnight. If your night shift spans midnight, use 12AM as the start date. You will be able to record results for that day anytime after that day starts (midnight).";
			// 
			// nightTo
			// 
			nightTo.CustomFormat = "HH:mm";
			nightTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			nightTo.Location = new System.Drawing.Point(203, 25);
			nightTo.Name = "nightTo";
			nightTo.ShowUpDown = true;
			nightTo.Size = new System.Drawing.Size(58, 20);
			nightTo.TabIndex = 3;
			nightTo.Value = new DateTime(1900, 1, 1, 15, 0, 0, 0);
			// 
			// pnlEvening
			// 
			pnlEvening.Controls.Add(eveningTo);
			pnlEvening.Controls.Add(eveningFrom);
			pnlEvening.Controls.Add(label10);
			pnlEvening.Location = new System.Drawing.Point(65, 74);
			pnlEvening.Name = "pnlEvening";
			pnlEvening.Size = new System.Drawing.Size(213, 34);
			pnlEvening.TabIndex = 8;
			// 
			// eveningTo
			// 
			eveningTo.CustomFormat = "HH:mm";
			eveningTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			eveningTo.Location = new System.Drawing.Point(138, 3);
			eveningTo.Name = "eveningTo";
			eveningTo.ShowUpDown = true;
			eveningTo.Size = new System.Drawing.Size(58, 20);
			eveningTo.TabIndex = 10;
			eveningTo.Value = new DateTime(1900, 1, 1, 23, 0, 0, 0);
			// 
			// eveningFrom
			// 
			eveningFrom.CustomFormat = "HH:mm";
			eveningFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			eveningFrom.Location = new System.Drawing.Point(60, 3);
			eveningFrom.Name = "eveningFrom";
			eveningFrom.ShowUpDown = true;
			eveningFrom.Size = new System.Drawing.Size(58, 20);
			eveningFrom.TabIndex = 9;
			eveningFrom.Value = new DateTime(1900, 1, 1, 15, 0, 0, 0);
			// 
			// label10
			// 
			label10.AutoSize = true;
			label10.Location = new System.Drawing.Point(10, 7);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(46, 13);
			label10.TabIndex = 0;
			label10.Text = "Evening";
			// 
			// nightFrom
			// 
			nightFrom.CustomFormat = "HH:mm";
			nightFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			nightFrom.Location = new System.Drawing.Point(125, 25);
			nightFrom.Name = "nightFrom";
			nightFrom.ShowUpDown = true;
			nightFrom.Size = new System.Drawing.Size(58, 20);
			nightFrom.TabIndex = 2;
			nightFrom.Value = new DateTime(1900, 1, 1, 7, 0, 0, 0);
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(144, 8);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(29, 13);
			label6.TabIndex = 3;
			label6.Text = "Start";
			// 
			// dayTo
			// 
			dayTo.CustomFormat = "HH:mm";
			dayTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dayTo.Location = new System.Drawing.Point(203, 50);
			dayTo.Name = "dayTo";
			dayTo.ShowUpDown = true;
			dayTo.Size = new System.Drawing.Size(58, 20);
			dayTo.TabIndex = 5;
			dayTo.Value = new DateTime(1900, 1, 1, 7, 0, 0, 0);
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(223, 8);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(26, 13);
			label7.TabIndex = 4;
			label7.Text = "End";
			// 
			// dayFrom
			// 
			dayFrom.CustomFormat = "HH:mm";
			dayFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dayFrom.Location = new System.Drawing.Point(125, 50);
			dayFrom.Name = "dayFrom";
			dayFrom.ShowUpDown = true;
			dayFrom.Size = new System.Drawing.Size(58, 20);
			dayFrom.TabIndex = 4;
			dayFrom.Value = new DateTime(1900, 1, 1, 0, 0, 0, 0);
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(75, 54);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(26, 13);
			label8.TabIndex = 0;
			label8.Text = "Day";
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.Location = new System.Drawing.Point(75, 29);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(32, 13);
			label9.TabIndex = 6;
			label9.Text = "Night";
			// 
			// rad2Shift
			// 
			rad2Shift.AutoSize = true;
			rad2Shift.Location = new System.Drawing.Point(10, 60);
			rad2Shift.Name = "rad2Shift";
			rad2Shift.Size = new System.Drawing.Size(80, 17);
			rad2Shift.TabIndex = 0;
			rad2Shift.Text = "2 shifts/day";
			rad2Shift.UseVisualStyleBackColor = true;
			rad2Shift.Visible = false;
			rad2Shift.Click += rad2Shift_Click;
			// 
			// rad3Shift
			// 
			rad3Shift.AutoSize = true;
			rad3Shift.Checked = true;
			rad3Shift.Location = new System.Drawing.Point(10, 83);
			rad3Shift.Name = "rad3Shift";
			rad3Shift.Size = new System.Drawing.Size(80, 17);
			rad3Shift.TabIndex = 1;
			rad3Shift.TabStop = true;
			rad3Shift.Text = "3 shifts/day";
			rad3Shift.UseVisualStyleBackColor = true;
			rad3Shift.Visible = false;
			rad3Shift.Click += rad3Shift_Click;
			// 
			// chkBehaviorsEnabled
			// 
			chkBehaviorsEnabled.BackColor = System.Drawing.SystemColors.ControlLightLight;
			chkBehaviorsEnabled.ForeColor = System.Drawing.Color.Black;
			chkBehaviorsEnabled.Location = new System.Drawing.Point(10, 18);
			chkBehaviorsEnabled.Name = "chkBehaviorsEnabled";
			// 
			// 
			// 
			chkBehaviorsEnabled.RootElement.ControlBounds = new System.Drawing.Rectangle(10, 18, 100, 18);
			chkBehaviorsEnabled.RootElement.StretchHorizontally = true;
			chkBehaviorsEnabled.RootElement.StretchVertically = true;
			chkBehaviorsEnabled.Size = new System.Drawing.Size(194, 18);
			chkBehaviorsEnabled.TabIndex = 0;
			chkBehaviorsEnabled.Text = "Enable Behavior Tracking";
			chkBehaviorsEnabled.ToggleStateChanged += chkBehaviorsEnabled_ToggleStateChanged;
			// 
			// GeneralSettings
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Name = "GeneralSettings";
			Size = new System.Drawing.Size(790, 591);
			radPanel1.ResumeLayout(false);
			radPanel1.PerformLayout();
			tlpGeneral.ResumeLayout(false);
			tlpGeneral.PerformLayout();
			pnlGeneralLeft.ResumeLayout(false);
			gbBowelHealth.ResumeLayout(false);
			gbBowelHealth.PerformLayout();
			((System.ComponentModel.ISupportInitialize)udBowelAlarms).EndInit();
			((System.ComponentModel.ISupportInitialize)chkEnableBowelHealthMonitoring).EndInit();
			grpChartNotes.ResumeLayout(false);
			grpChartNotes.PerformLayout();
			((System.ComponentModel.ISupportInitialize)chkForbidEditingChartNote).EndInit();
			((System.ComponentModel.ISupportInitialize)chkEnableAssessFlag).EndInit();
			((System.ComponentModel.ISupportInitialize)checkBoxEnableChartingNotes).EndInit();
			groupPasswords.ResumeLayout(false);
			groupPasswords.PerformLayout();
			((System.ComponentModel.ISupportInitialize)chkRequireDeviceActivation).EndInit();
			pnlStrongPasswordParams.ResumeLayout(false);
			pnlStrongPasswordParams.PerformLayout();
			((System.ComponentModel.ISupportInitialize)udStrongPasswordNonAlphaCount).EndInit();
			((System.ComponentModel.ISupportInitialize)udStrongPasswordLength).EndInit();
			((System.ComponentModel.ISupportInitialize)chckbRequireStrongPassword).EndInit();
			pnlPasswordsExpireDays.ResumeLayout(false);
			pnlPasswordsExpireDays.PerformLayout();
			((System.ComponentModel.ISupportInitialize)udPasswordsExpireDays).EndInit();
			((System.ComponentModel.ISupportInitialize)chckbPasswordsExpire).EndInit();
			grpPatientFields.ResumeLayout(false);
			grpPatientFields.PerformLayout();
			((System.ComponentModel.ISupportInitialize)chkMedicalRecordNumber).EndInit();
			((System.ComponentModel.ISupportInitialize)chkPrimaryPharmacy).EndInit();
			((System.ComponentModel.ISupportInitialize)chkPhysicianRequired).EndInit();
			((System.ComponentModel.ISupportInitialize)chkCodeStatusRequired).EndInit();
			((System.ComponentModel.ISupportInitialize)chkDietRequired).EndInit();
			((System.ComponentModel.ISupportInitialize)chkDiagnosesRequired).EndInit();
			((System.ComponentModel.ISupportInitialize)chkAllergiesRequired).EndInit();
			grpEmergencyMAR.ResumeLayout(false);
			grpEmergencyMAR.PerformLayout();
			((System.ComponentModel.ISupportInitialize)chkEnableEmergencyMARs).EndInit();
			TimeoutGroupBox.ResumeLayout(false);
			TimeoutGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)RequirePasswordCheckbox).EndInit();
			((System.ComponentModel.ISupportInitialize)MinutesLabel).EndInit();
			((System.ComponentModel.ISupportInitialize)AutoHideIntervalNumericUpDown).EndInit();
			((System.ComponentModel.ISupportInitialize)AutoHideScreenCheckbox).EndInit();
			pnlGeneralRight.ResumeLayout(false);
			pnlLevelOfObfuscation.ResumeLayout(false);
			pnlLevelOfObfuscation.PerformLayout();
			gbIntakeOutput.ResumeLayout(false);
			gbIntakeOutput.PerformLayout();
			((System.ComponentModel.ISupportInitialize)chkEnableIntakeOutput).EndInit();
			grpWoundMgt.ResumeLayout(false);
			grpWoundMgt.PerformLayout();
			((System.ComponentModel.ISupportInitialize)chkEnableWoundMgt).EndInit();
			grpLabMgt.ResumeLayout(false);
			grpLabMgt.PerformLayout();
			((System.ComponentModel.ISupportInitialize)chkEnableLabMgt).EndInit();
			groupShiftTime.ResumeLayout(false);
			groupShiftTime.PerformLayout();
			pnlBehShifts.ResumeLayout(false);
			pnlBehShifts.PerformLayout();
			pnlEvening.ResumeLayout(false);
			pnlEvening.PerformLayout();
			((System.ComponentModel.ISupportInitialize)chkBehaviorsEnabled).EndInit();
			ResumeLayout(false);
		}
		#endregion
	}
}
