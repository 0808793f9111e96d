namespace DortaRex.GalsaNex.UserControls
{
	partial class TaskCenter 
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();

			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskCenter));
            this.tlBaseLayout = new System.Windows.Forms.TableLayoutPanel();
            this.tlBottomLayout = new System.Windows.Forms.TableLayoutPanel();
            this.btnAdminHistory = new Telerik.WinControls.UI.RadButton();
            this.btnChangeLog = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.tlScheduleLayout = new System.Windows.Forms.TableLayoutPanel();
            this.tlOptions = new System.Windows.Forms.TableLayoutPanel();
            this.lblOptions = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tlpRoutineDetailsWithCompleationOptions = new System.Windows.Forms.TableLayoutPanel();
            this.tlTypeOfSchedule = new System.Windows.Forms.TableLayoutPanel();
            this.optPrn = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optRoutine = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.tlDetails = new System.Windows.Forms.TableLayoutPanel();
            this.lpPerformTask = new System.Windows.Forms.TableLayoutPanel();
            this.ctlScheduleRepeatCode = new DortaRex.GalsaNex.Controls.FacilityTasks.ScheduleRepeatCodeControl();
            this.ctlScheduleRepeatTime = new DortaRex.GalsaNex.Controls.FacilityTasks.ScheduleRepeatTimesControl();
            this.tlScheduleTime = new System.Windows.Forms.TableLayoutPanel();
            this.lblSchedule = new System.Windows.Forms.Label();
            this.pnlUnderLine = new System.Windows.Forms.Panel();
            this.tlOptionsDetails = new System.Windows.Forms.TableLayoutPanel();
            this.tlCompletionOptions = new System.Windows.Forms.TableLayoutPanel();
            this.lblAllowCompletionUpTo = new System.Windows.Forms.Label();
            this.lblEarly = new System.Windows.Forms.Label();
            this.lblMarksAsOverdueWhen = new System.Windows.Forms.Label();
            this.lblAfter = new System.Windows.Forms.Label();
            this.ctlAllowCompleationUpTo = new DortaRex.GalsaNex.Controls.FacilityTasks.OverduePeriodControl();
            this.ctlMarksAsOverdueWhen = new DortaRex.GalsaNex.Controls.FacilityTasks.OverduePeriodControl();
            this.lblEarlyLateOptions = new System.Windows.Forms.Label();
            this.tlRequireEveryTime = new System.Windows.Forms.TableLayoutPanel();
            this.optNotRequireResultEveryTime = new System.Windows.Forms.RadioButton();
            this.optRequireResultEveryTime = new System.Windows.Forms.RadioButton();
            this.tlFloatingSchedule = new System.Windows.Forms.TableLayoutPanel();
            this.optNonFloatingSchedule = new System.Windows.Forms.RadioButton();
            this.optFloatingSchedule = new System.Windows.Forms.RadioButton();
            this.flScheduleOptions = new System.Windows.Forms.FlowLayoutPanel();
            this.lblSchedulingOptions = new System.Windows.Forms.Label();
            this.picScheduleOptions = new System.Windows.Forms.PictureBox();
            this.flDueDateTimeOptions = new System.Windows.Forms.FlowLayoutPanel();
            this.lblDueDateTimeOptions = new System.Windows.Forms.Label();
            this.picDueDateTimeOptions = new System.Windows.Forms.PictureBox();
            this.tlDescription = new System.Windows.Forms.TableLayoutPanel();
            this.tlTitleAndPeriods = new System.Windows.Forms.TableLayoutPanel();
            this.lblTask = new System.Windows.Forms.Label();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.txtTask = new System.Windows.Forms.TextBox();
            this.txtInstructions = new System.Windows.Forms.TextBox();
            this.tlMenuButton = new System.Windows.Forms.TableLayoutPanel();
            this.btnMenu = new Telerik.WinControls.UI.RadButton();
            this.btnAttachments = new DortaRex.GalsaNex.Controls.Simple.DocumentAttachmentButton();
            this.lpPeriod = new System.Windows.Forms.TableLayoutPanel();
            this.lblStart = new System.Windows.Forms.Label();
            this.lblEnd = new System.Windows.Forms.Label();
            this.dtpStart = new DortaRex.GalsaNex.Controls.Simple.DateTimePicker();
            this.dtpEnd = new DortaRex.GalsaNex.Controls.Simple.DateTimePicker();
            this.tlHowToRecordData = new System.Windows.Forms.TableLayoutPanel();
            this.cbRecordData = new System.Windows.Forms.CheckBox();
            this.txtWhatDataToRecord = new System.Windows.Forms.TextBox();
            this.lblDataType = new System.Windows.Forms.Label();
            this.ctlDataType = new DortaRex.GalsaNex.Controls.FacilityTasks.TypeSelectorForTrackingOption();
            this.cbRequireWitness = new System.Windows.Forms.CheckBox();
            this.tlGrid = new System.Windows.Forms.TableLayoutPanel();
            this.lvTasks = new System.Windows.Forms.ListView();
            this.clhName = new System.Windows.Forms.ColumnHeader();
            this.clhDetails = new System.Windows.Forms.ColumnHeader();
            this.clhLastCompleted = new System.Windows.Forms.ColumnHeader();
            this.btnAddTask = new Telerik.WinControls.UI.RadButton();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblTaskCenter = new System.Windows.Forms.Label();
            this.cbShowDiscontinued = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.performedByControl = new DortaRex.GalsaNex.Controls.Simple.PerformedByControl();
            this.radPanel1.SuspendLayout();
            this.tlBaseLayout.SuspendLayout();
            this.tlBottomLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdminHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.tlScheduleLayout.SuspendLayout();
            this.tlOptions.SuspendLayout();
            this.tlpRoutineDetailsWithCompleationOptions.SuspendLayout();
            this.tlTypeOfSchedule.SuspendLayout();
            this.tlDetails.SuspendLayout();
            this.lpPerformTask.SuspendLayout();
            this.tlScheduleTime.SuspendLayout();
            this.tlOptionsDetails.SuspendLayout();
            this.tlCompletionOptions.SuspendLayout();
            this.tlRequireEveryTime.SuspendLayout();
            this.tlFloatingSchedule.SuspendLayout();
            this.flScheduleOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picScheduleOptions)).BeginInit();
            this.flDueDateTimeOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDueDateTimeOptions)).BeginInit();
            this.tlDescription.SuspendLayout();
            this.tlTitleAndPeriods.SuspendLayout();
            this.tlMenuButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMenu)).BeginInit();
            this.lpPeriod.SuspendLayout();
            this.tlHowToRecordData.SuspendLayout();
            this.tlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddTask)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.tlBaseLayout);
            this.radPanel1.Size = new System.Drawing.Size(804, 707);
            // 
            // tlBaseLayout
            // 
            this.tlBaseLayout.ColumnCount = 1;
            this.tlBaseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlBaseLayout.Controls.Add(this.tlBottomLayout, 0, 4);
            this.tlBaseLayout.Controls.Add(this.tlScheduleLayout, 0, 3);
            this.tlBaseLayout.Controls.Add(this.tlDescription, 0, 2);
            this.tlBaseLayout.Controls.Add(this.tlGrid, 0, 1);
            this.tlBaseLayout.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tlBaseLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlBaseLayout.Location = new System.Drawing.Point(2, 2);
            this.tlBaseLayout.Name = "tlBaseLayout";
            this.tlBaseLayout.RowCount = 5;
            this.tlBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tlBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlBaseLayout.Size = new System.Drawing.Size(800, 703);
            this.tlBaseLayout.TabIndex = 0;
            // 
            // tlBottomLayout
            // 
            this.tlBottomLayout.ColumnCount = 5;
            this.tlBottomLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlBottomLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlBottomLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlBottomLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlBottomLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlBottomLayout.Controls.Add(this.btnAdminHistory, 0, 0);
            this.tlBottomLayout.Controls.Add(this.btnChangeLog, 1, 0);
            this.tlBottomLayout.Controls.Add(this.btnSave, 3, 0);
            this.tlBottomLayout.Controls.Add(this.btnCancel, 4, 0);
            this.tlBottomLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlBottomLayout.Location = new System.Drawing.Point(3, 671);
            this.tlBottomLayout.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tlBottomLayout.Name = "tlBottomLayout";
            this.tlBottomLayout.RowCount = 1;
            this.tlBottomLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlBottomLayout.Size = new System.Drawing.Size(794, 29);
            this.tlBottomLayout.TabIndex = 0;
            // 
            // btnAdminHistory
            // 
            this.btnAdminHistory.Enabled = false;
            this.btnAdminHistory.Location = new System.Drawing.Point(3, 3);
            this.btnAdminHistory.Name = "btnAdminHistory";
            this.btnAdminHistory.Size = new System.Drawing.Size(90, 23);
            this.btnAdminHistory.TabIndex = 0;
            this.btnAdminHistory.Text = "Admin History...";
            this.btnAdminHistory.Click += new System.EventHandler(this.btnAdminHistory_Click);
            // 
            // btnChangeLog
            // 
            this.btnChangeLog.Location = new System.Drawing.Point(99, 3);
            this.btnChangeLog.Name = "btnChangeLog";
            this.btnChangeLog.Size = new System.Drawing.Size(84, 23);
            this.btnChangeLog.TabIndex = 1;
            this.btnChangeLog.Text = "Change Log...";
            this.btnChangeLog.Click += new System.EventHandler(this.btnChangeLog_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(635, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(716, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tlScheduleLayout
            // 
            this.tlScheduleLayout.ColumnCount = 2;
            this.tlScheduleLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlScheduleLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlScheduleLayout.Controls.Add(this.tlOptions, 1, 0);
            this.tlScheduleLayout.Controls.Add(this.tlpRoutineDetailsWithCompleationOptions, 0, 1);
            this.tlScheduleLayout.Controls.Add(this.tlScheduleTime, 0, 0);
            this.tlScheduleLayout.Controls.Add(this.tlOptionsDetails, 1, 1);
            this.tlScheduleLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlScheduleLayout.Location = new System.Drawing.Point(3, 448);
            this.tlScheduleLayout.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tlScheduleLayout.Name = "tlScheduleLayout";
            this.tlScheduleLayout.RowCount = 3;
            this.tlScheduleLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlScheduleLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            this.tlScheduleLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlScheduleLayout.Size = new System.Drawing.Size(794, 217);
            this.tlScheduleLayout.TabIndex = 1;
            // 
            // tlOptions
            // 
            this.tlOptions.ColumnCount = 2;
            this.tlOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlOptions.Controls.Add(this.lblOptions, 0, 0);
            this.tlOptions.Controls.Add(this.panel1, 1, 1);
            this.tlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlOptions.Location = new System.Drawing.Point(400, 0);
            this.tlOptions.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlOptions.Name = "tlOptions";
            this.tlOptions.RowCount = 3;
            this.tlOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlOptions.Size = new System.Drawing.Size(391, 24);
            this.tlOptions.TabIndex = 8;
            // 
            // lblOptions
            // 
            this.lblOptions.AutoSize = true;
            this.lblOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblOptions.Location = new System.Drawing.Point(3, 0);
            this.lblOptions.Name = "lblOptions";
            this.tlOptions.SetRowSpan(this.lblOptions, 3);
            this.lblOptions.Size = new System.Drawing.Size(56, 24);
            this.lblOptions.TabIndex = 0;
            this.lblOptions.Text = "Options";
            this.lblOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(65, 11);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(323, 2);
            this.panel1.TabIndex = 1;
            // 
            // tlpRoutineDetailsWithCompleationOptions
            // 
            this.tlpRoutineDetailsWithCompleationOptions.ColumnCount = 1;
            this.tlpRoutineDetailsWithCompleationOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRoutineDetailsWithCompleationOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpRoutineDetailsWithCompleationOptions.Controls.Add(this.tlTypeOfSchedule, 0, 0);
            this.tlpRoutineDetailsWithCompleationOptions.Controls.Add(this.tlDetails, 0, 1);
            this.tlpRoutineDetailsWithCompleationOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpRoutineDetailsWithCompleationOptions.Location = new System.Drawing.Point(0, 24);
            this.tlpRoutineDetailsWithCompleationOptions.Margin = new System.Windows.Forms.Padding(0);
            this.tlpRoutineDetailsWithCompleationOptions.Name = "tlpRoutineDetailsWithCompleationOptions";
            this.tlpRoutineDetailsWithCompleationOptions.RowCount = 2;
            this.tlpRoutineDetailsWithCompleationOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tlpRoutineDetailsWithCompleationOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRoutineDetailsWithCompleationOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F)); 
            this.tlpRoutineDetailsWithCompleationOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpRoutineDetailsWithCompleationOptions.Size = new System.Drawing.Size(397, 210);
            this.tlpRoutineDetailsWithCompleationOptions.TabIndex = 5;
            // 
            // tlTypeOfSchedule
            // 
            this.tlTypeOfSchedule.ColumnCount = 3;
            this.tlTypeOfSchedule.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlTypeOfSchedule.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlTypeOfSchedule.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlTypeOfSchedule.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlTypeOfSchedule.Controls.Add(this.optPrn, 0, 0);
            this.tlTypeOfSchedule.Controls.Add(this.optRoutine, 1, 0);
            this.tlTypeOfSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlTypeOfSchedule.Location = new System.Drawing.Point(0, 0);
            this.tlTypeOfSchedule.Margin = new System.Windows.Forms.Padding(0);
            this.tlTypeOfSchedule.Name = "tlTypeOfSchedule";
            this.tlTypeOfSchedule.RowCount = 1;
            this.tlTypeOfSchedule.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlTypeOfSchedule.Size = new System.Drawing.Size(397, 29);
            this.tlTypeOfSchedule.TabIndex = 11;
            // 
            // optPrn
            // 
            this.optPrn.Location = new System.Drawing.Point(3, 3);
            this.optPrn.Name = "optPrn";
            this.optPrn.OneWayToggle = true;
            this.optPrn.Size = new System.Drawing.Size(75, 23);
            this.optPrn.TabIndex = 0;
            this.optPrn.Text = "PRN";
            this.optPrn.IsCheckedChanged += new System.EventHandler(this.optPrn_IsCheckedChanged);
            // 
            // optRoutine
            // 
            this.optRoutine.Location = new System.Drawing.Point(84, 3);
            this.optRoutine.Name = "optRoutine";
            this.optRoutine.OneWayToggle = true;
            this.optRoutine.Size = new System.Drawing.Size(75, 23);
            this.optRoutine.TabIndex = 1;
            this.optRoutine.Text = "Routine";
            // 
            // tlDetails
            // 
            this.tlDetails.ColumnCount = 1;
            this.tlDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlDetails.Controls.Add(this.lpPerformTask, 0, 0);
            this.tlDetails.Controls.Add(this.ctlScheduleRepeatTime, 0, 1);
            this.tlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlDetails.Location = new System.Drawing.Point(0, 29);
            this.tlDetails.Margin = new System.Windows.Forms.Padding(0);
            this.tlDetails.Name = "tlDetails";
            this.tlDetails.RowCount = 2;
            this.tlDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlDetails.Size = new System.Drawing.Size(397, 181);
            this.tlDetails.TabIndex = 1;
            // 
            // lpPerformTask
            // 
            this.lpPerformTask.ColumnCount = 1;
            this.lpPerformTask.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.lpPerformTask.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.lpPerformTask.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.lpPerformTask.Controls.Add(this.ctlScheduleRepeatCode, 0, 0);
            this.lpPerformTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lpPerformTask.Location = new System.Drawing.Point(0, 0);
            this.lpPerformTask.Margin = new System.Windows.Forms.Padding(0);
            this.lpPerformTask.Name = "lpPerformTask";
            this.lpPerformTask.RowCount = 1;
            this.lpPerformTask.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.lpPerformTask.Size = new System.Drawing.Size(397, 30);
            this.lpPerformTask.TabIndex = 1;
            // 
            // ctlScheduleRepeatCode
            // 
            this.ctlScheduleRepeatCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlScheduleRepeatCode.Location = new System.Drawing.Point(3, 0);
            this.ctlScheduleRepeatCode.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.ctlScheduleRepeatCode.Name = "ctlScheduleRepeatCode";
            this.ctlScheduleRepeatCode.RepeatCode = ((DortaRex.GalsaNex.Objects.Business.FacilityTasks.ScheduleRepeatCode)(resources.GetObject("ctlScheduleRepeatCode.RepeatCode")));
            this.ctlScheduleRepeatCode.Size = new System.Drawing.Size(391, 30);
            this.ctlScheduleRepeatCode.TabIndex = 0;
            this.ctlScheduleRepeatCode.Title = "Perform Task: ";
            // 
            // ctlScheduleRepeatTime
            // 
            this.ctlScheduleRepeatTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlScheduleRepeatTime.Location = new System.Drawing.Point(3, 33);
            this.ctlScheduleRepeatTime.Name = "ctlScheduleRepeatTime";
            this.ctlScheduleRepeatTime.RepeatTime = ((DortaRex.GalsaNex.Objects.Business.FacilityTasks.ScheduleRepeatTime)(resources.GetObject("ctlScheduleRepeatTime.RepeatTime")));
            this.ctlScheduleRepeatTime.Size = new System.Drawing.Size(391, 145);
            this.ctlScheduleRepeatTime.TabIndex = 2;
            // 
            // tlScheduleTime
            // 
            this.tlScheduleTime.ColumnCount = 2;
            this.tlScheduleTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlScheduleTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlScheduleTime.Controls.Add(this.lblSchedule, 0, 0);
            this.tlScheduleTime.Controls.Add(this.pnlUnderLine, 1, 1);
            this.tlScheduleTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlScheduleTime.Location = new System.Drawing.Point(3, 0);
            this.tlScheduleTime.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlScheduleTime.Name = "tlScheduleTime";
            this.tlScheduleTime.RowCount = 3;
            this.tlScheduleTime.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlScheduleTime.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlScheduleTime.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlScheduleTime.Size = new System.Drawing.Size(391, 24);
            this.tlScheduleTime.TabIndex = 7;
            // 
            // lblSchedule
            // 
            this.lblSchedule.AutoSize = true;
            this.lblSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSchedule.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSchedule.Location = new System.Drawing.Point(3, 0);
            this.lblSchedule.Name = "lblSchedule";
            this.tlScheduleTime.SetRowSpan(this.lblSchedule, 3);
            this.lblSchedule.Size = new System.Drawing.Size(67, 24);
            this.lblSchedule.TabIndex = 0;
            this.lblSchedule.Text = "Schedule";
            this.lblSchedule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlUnderLine
            // 
            this.pnlUnderLine.BackColor = System.Drawing.Color.Black;
            this.pnlUnderLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUnderLine.Location = new System.Drawing.Point(76, 11);
            this.pnlUnderLine.Name = "pnlUnderLine";
            this.pnlUnderLine.Size = new System.Drawing.Size(312, 2);
            this.pnlUnderLine.TabIndex = 1;
            // 
            // tlOptionsDetails
            // 
            this.tlOptionsDetails.ColumnCount = 1;
            this.tlOptionsDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlOptionsDetails.Controls.Add(this.tlCompletionOptions, 0, 5);
            this.tlOptionsDetails.Controls.Add(this.lblEarlyLateOptions, 0, 4);
            this.tlOptionsDetails.Controls.Add(this.tlRequireEveryTime, 0, 1);
            this.tlOptionsDetails.Controls.Add(this.tlFloatingSchedule, 0, 3);
            this.tlOptionsDetails.Controls.Add(this.flScheduleOptions, 0, 0);
            this.tlOptionsDetails.Controls.Add(this.flDueDateTimeOptions, 0, 2);
            this.tlOptionsDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlOptionsDetails.Location = new System.Drawing.Point(400, 24);
            this.tlOptionsDetails.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tlOptionsDetails.Name = "tlOptionsDetails";
            this.tlOptionsDetails.RowCount = 7;
            this.tlOptionsDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tlOptionsDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tlOptionsDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tlOptionsDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tlOptionsDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tlOptionsDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tlOptionsDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlOptionsDetails.Size = new System.Drawing.Size(391, 207);
            this.tlOptionsDetails.TabIndex = 9;
            // 
            // tlCompletionOptions
            // 
            this.tlCompletionOptions.ColumnCount = 3;
            this.tlCompletionOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.tlCompletionOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlCompletionOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlCompletionOptions.Controls.Add(this.lblAllowCompletionUpTo, 0, 0);
            this.tlCompletionOptions.Controls.Add(this.lblEarly, 2, 0);
            this.tlCompletionOptions.Controls.Add(this.lblMarksAsOverdueWhen, 0, 1);
            this.tlCompletionOptions.Controls.Add(this.lblAfter, 2, 1);
            this.tlCompletionOptions.Controls.Add(this.ctlAllowCompleationUpTo, 1, 0);
            this.tlCompletionOptions.Controls.Add(this.ctlMarksAsOverdueWhen, 1, 1);
            this.tlCompletionOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlCompletionOptions.Location = new System.Drawing.Point(0, 138);
            this.tlCompletionOptions.Margin = new System.Windows.Forms.Padding(0);
            this.tlCompletionOptions.Name = "tlCompletionOptions";
            this.tlCompletionOptions.RowCount = 2;
            this.tlCompletionOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlCompletionOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlCompletionOptions.Size = new System.Drawing.Size(391, 52);
            this.tlCompletionOptions.TabIndex = 13;
            // 
            // lblAllowCompletionUpTo
            // 
            this.lblAllowCompletionUpTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAllowCompletionUpTo.Location = new System.Drawing.Point(0, 0);
            this.lblAllowCompletionUpTo.Margin = new System.Windows.Forms.Padding(0);
            this.lblAllowCompletionUpTo.Name = "lblAllowCompletionUpTo";
            this.lblAllowCompletionUpTo.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblAllowCompletionUpTo.Size = new System.Drawing.Size(128, 26);
            this.lblAllowCompletionUpTo.TabIndex = 0;
            this.lblAllowCompletionUpTo.Text = "Allow completion up to";
            this.lblAllowCompletionUpTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEarly
            // 
            this.lblEarly.AutoSize = true;
            this.lblEarly.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEarly.Location = new System.Drawing.Point(287, 0);
            this.lblEarly.Name = "lblEarly";
            this.lblEarly.Size = new System.Drawing.Size(106, 26);
            this.lblEarly.TabIndex = 3;
            this.lblEarly.Text = "before due date/time";
            this.lblEarly.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMarksAsOverdueWhen
            // 
            this.lblMarksAsOverdueWhen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMarksAsOverdueWhen.Location = new System.Drawing.Point(3, 26);
            this.lblMarksAsOverdueWhen.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblMarksAsOverdueWhen.Name = "lblMarksAsOverdueWhen";
            this.lblMarksAsOverdueWhen.Size = new System.Drawing.Size(125, 26);
            this.lblMarksAsOverdueWhen.TabIndex = 4;
            this.lblMarksAsOverdueWhen.Text = "Marks as Overdue when";
            this.lblMarksAsOverdueWhen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAfter
            // 
            this.lblAfter.AutoSize = true;
            this.lblAfter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAfter.Location = new System.Drawing.Point(287, 26);
            this.lblAfter.Name = "lblAfter";
            this.lblAfter.Size = new System.Drawing.Size(106, 26);
            this.lblAfter.TabIndex = 7;
            this.lblAfter.Text = "after due date/time";
            this.lblAfter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ctlAllowCompleationUpTo
            // 
            this.ctlAllowCompleationUpTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlAllowCompleationUpTo.Location = new System.Drawing.Point(131, 0);
            this.ctlAllowCompleationUpTo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.ctlAllowCompleationUpTo.Name = "ctlAllowCompleationUpTo";
            this.ctlAllowCompleationUpTo.OverdueMinutes = 1;
            this.ctlAllowCompleationUpTo.Size = new System.Drawing.Size(150, 26);
            this.ctlAllowCompleationUpTo.TabIndex = 8;
            // 
            // ctlMarksAsOverdueWhen
            // 
            this.ctlMarksAsOverdueWhen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlMarksAsOverdueWhen.Location = new System.Drawing.Point(131, 26);
            this.ctlMarksAsOverdueWhen.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.ctlMarksAsOverdueWhen.Name = "ctlMarksAsOverdueWhen";
            this.ctlMarksAsOverdueWhen.OverdueMinutes = 1;
            this.ctlMarksAsOverdueWhen.Size = new System.Drawing.Size(150, 26);
            this.ctlMarksAsOverdueWhen.TabIndex = 9;
            // 
            // lblEarlyLateOptions
            // 
            this.lblEarlyLateOptions.AutoSize = true;
            this.lblEarlyLateOptions.Location = new System.Drawing.Point(3, 123);
            this.lblEarlyLateOptions.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblEarlyLateOptions.Name = "lblEarlyLateOptions";
            this.lblEarlyLateOptions.Size = new System.Drawing.Size(95, 13);
            this.lblEarlyLateOptions.TabIndex = 12;
            this.lblEarlyLateOptions.Text = "Early/Late Options";
            // 
            // tlRequireEveryTime
            // 
            this.tlRequireEveryTime.ColumnCount = 1;
            this.tlRequireEveryTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlRequireEveryTime.Controls.Add(this.optNotRequireResultEveryTime, 0, 0);
            this.tlRequireEveryTime.Controls.Add(this.optRequireResultEveryTime, 0, 1);
            this.tlRequireEveryTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlRequireEveryTime.Location = new System.Drawing.Point(3, 18);
            this.tlRequireEveryTime.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlRequireEveryTime.Name = "tlRequireEveryTime";
            this.tlRequireEveryTime.RowCount = 2;
            this.tlRequireEveryTime.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlRequireEveryTime.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlRequireEveryTime.Size = new System.Drawing.Size(385, 42);
            this.tlRequireEveryTime.TabIndex = 14;
            // 
            // optNotRequireResultEveryTime
            // 
            this.optNotRequireResultEveryTime.AutoSize = true;
            this.optNotRequireResultEveryTime.Checked = true;
            this.optNotRequireResultEveryTime.Location = new System.Drawing.Point(40, 2);
            this.optNotRequireResultEveryTime.Margin = new System.Windows.Forms.Padding(40, 2, 3, 2);
            this.optNotRequireResultEveryTime.Name = "optNotRequireResultEveryTime";
            this.optNotRequireResultEveryTime.Size = new System.Drawing.Size(212, 17);
            this.optNotRequireResultEveryTime.TabIndex = 9;
            this.optNotRequireResultEveryTime.TabStop = true;
            this.optNotRequireResultEveryTime.Text = "Only show a task as due once in the list";
            this.optNotRequireResultEveryTime.UseVisualStyleBackColor = true;
            this.optNotRequireResultEveryTime.CheckedChanged += new System.EventHandler(this.optNotRequireResultEveryTime_CheckedChanged);
            // 
            // optRequireResultEveryTime
            // 
            this.optRequireResultEveryTime.AutoSize = true;
            this.optRequireResultEveryTime.Location = new System.Drawing.Point(40, 24);
            this.optRequireResultEveryTime.Margin = new System.Windows.Forms.Padding(40, 2, 3, 2);
            this.optRequireResultEveryTime.Name = "optRequireResultEveryTime";
            this.optRequireResultEveryTime.Size = new System.Drawing.Size(243, 16);
            this.optRequireResultEveryTime.TabIndex = 10;
            this.optRequireResultEveryTime.Text = "Show this task in the list for every time it is due";
            this.optRequireResultEveryTime.UseVisualStyleBackColor = true;
            this.optRequireResultEveryTime.CheckedChanged += new System.EventHandler(this.optRequireResultEveryTime_CheckedChanged);
            // 
            // tlFloatingSchedule
            // 
            this.tlFloatingSchedule.ColumnCount = 1;
            this.tlFloatingSchedule.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlFloatingSchedule.Controls.Add(this.optNonFloatingSchedule, 0, 0);
            this.tlFloatingSchedule.Controls.Add(this.optFloatingSchedule, 0, 1);
            this.tlFloatingSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlFloatingSchedule.Location = new System.Drawing.Point(3, 78);
            this.tlFloatingSchedule.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlFloatingSchedule.Name = "tlFloatingSchedule";
            this.tlFloatingSchedule.RowCount = 2;
            this.tlFloatingSchedule.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlFloatingSchedule.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlFloatingSchedule.Size = new System.Drawing.Size(385, 42);
            this.tlFloatingSchedule.TabIndex = 15;
            // 
            // optNonFloatingSchedule
            // 
            this.optNonFloatingSchedule.AutoSize = true;
            this.optNonFloatingSchedule.Checked = true;
            this.optNonFloatingSchedule.Location = new System.Drawing.Point(40, 2);
            this.optNonFloatingSchedule.Margin = new System.Windows.Forms.Padding(40, 2, 3, 2);
            this.optNonFloatingSchedule.Name = "optNonFloatingSchedule";
            this.optNonFloatingSchedule.Size = new System.Drawing.Size(281, 17);
            this.optNonFloatingSchedule.TabIndex = 0;
            this.optNonFloatingSchedule.TabStop = true;
            this.optNonFloatingSchedule.Text = " Always make tasks due at the specific times indicated";
            this.optNonFloatingSchedule.UseVisualStyleBackColor = true;
            this.optNonFloatingSchedule.CheckedChanged += new System.EventHandler(this.optNonFloatingSchedule_CheckedChanged);
            // 
            // optFloatingSchedule
            // 
            this.optFloatingSchedule.AutoSize = true;
            this.optFloatingSchedule.Location = new System.Drawing.Point(40, 23);
            this.optFloatingSchedule.Margin = new System.Windows.Forms.Padding(40, 2, 3, 2);
            this.optFloatingSchedule.Name = "optFloatingSchedule";
            this.optFloatingSchedule.Size = new System.Drawing.Size(262, 17);
            this.optFloatingSchedule.TabIndex = 1;
            this.optFloatingSchedule.Text = "Schedule task based upon completion of prior one";
            this.optFloatingSchedule.UseVisualStyleBackColor = true;
            this.optFloatingSchedule.CheckedChanged += new System.EventHandler(this.optFloatingSchedule_CheckedChanged);
            // 
            // flScheduleOptions
            // 
            this.flScheduleOptions.Controls.Add(this.lblSchedulingOptions);
            this.flScheduleOptions.Controls.Add(this.picScheduleOptions);
            this.flScheduleOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flScheduleOptions.Location = new System.Drawing.Point(0, 0);
            this.flScheduleOptions.Margin = new System.Windows.Forms.Padding(0);
            this.flScheduleOptions.Name = "flScheduleOptions";
            this.flScheduleOptions.Size = new System.Drawing.Size(391, 18);
            this.flScheduleOptions.TabIndex = 16;
            // 
            // lblSchedulingOptions
            // 
            this.lblSchedulingOptions.AutoSize = true;
            this.lblSchedulingOptions.Location = new System.Drawing.Point(3, 3);
            this.lblSchedulingOptions.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblSchedulingOptions.Name = "lblSchedulingOptions";
            this.lblSchedulingOptions.Size = new System.Drawing.Size(99, 13);
            this.lblSchedulingOptions.TabIndex = 1;
            this.lblSchedulingOptions.Text = "Scheduling Options";
            // 
            // picScheduleOptions
            // 
            this.picScheduleOptions.Image = global::DortaRex.GalsaNex.Properties.Resources.info_small;
            this.picScheduleOptions.Location = new System.Drawing.Point(108, 2);
            this.picScheduleOptions.Margin = new System.Windows.Forms.Padding(3, 2, 3, 1);
            this.picScheduleOptions.Name = "picScheduleOptions";
            this.picScheduleOptions.Size = new System.Drawing.Size(16, 16);
            this.picScheduleOptions.TabIndex = 2;
            this.picScheduleOptions.TabStop = false;
            this.toolTip.SetToolTip(this.picScheduleOptions, resources.GetString("picScheduleOptions.ToolTip"));
            // 
            // flDueDateTimeOptions
            // 
            this.flDueDateTimeOptions.Controls.Add(this.lblDueDateTimeOptions);
            this.flDueDateTimeOptions.Controls.Add(this.picDueDateTimeOptions);
            this.flDueDateTimeOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flDueDateTimeOptions.Location = new System.Drawing.Point(0, 60);
            this.flDueDateTimeOptions.Margin = new System.Windows.Forms.Padding(0);
            this.flDueDateTimeOptions.Name = "flDueDateTimeOptions";
            this.flDueDateTimeOptions.Size = new System.Drawing.Size(391, 18);
            this.flDueDateTimeOptions.TabIndex = 17;
            // 
            // lblDueDateTimeOptions
            // 
            this.lblDueDateTimeOptions.AutoSize = true;
            this.lblDueDateTimeOptions.Location = new System.Drawing.Point(3, 3);
            this.lblDueDateTimeOptions.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblDueDateTimeOptions.Name = "lblDueDateTimeOptions";
            this.lblDueDateTimeOptions.Size = new System.Drawing.Size(114, 13);
            this.lblDueDateTimeOptions.TabIndex = 12;
            this.lblDueDateTimeOptions.Text = "Due date/time Options";
            // 
            // picDueDateTimeOptions
            // 
            this.picDueDateTimeOptions.Image = global::DortaRex.GalsaNex.Properties.Resources.info_small;
            this.picDueDateTimeOptions.Location = new System.Drawing.Point(123, 2);
            this.picDueDateTimeOptions.Margin = new System.Windows.Forms.Padding(3, 2, 3, 1);
            this.picDueDateTimeOptions.Name = "picDueDateTimeOptions";
            this.picDueDateTimeOptions.Size = new System.Drawing.Size(16, 16);
            this.picDueDateTimeOptions.TabIndex = 13;
            this.picDueDateTimeOptions.TabStop = false;
            this.toolTip.SetToolTip(this.picDueDateTimeOptions, resources.GetString("picDueDateTimeOptions.ToolTip"));
            // 
            // tlDescription
            // 
            this.tlDescription.AutoSize = true;
            this.tlDescription.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlDescription.ColumnCount = 1;
            this.tlDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlDescription.Controls.Add(this.tlTitleAndPeriods, 0, 0);
            this.tlDescription.Controls.Add(this.tlHowToRecordData, 0, 1);
            this.tlDescription.Controls.Add(this.cbRequireWitness, 0, 2);
            this.tlDescription.Controls.Add(this.performedByControl, 0, 3);
            this.tlDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlDescription.Location = new System.Drawing.Point(3, 292);
            this.tlDescription.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.tlDescription.Name = "tlDescription";
            this.tlDescription.RowCount = 4;
            this.tlDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tlDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlDescription.Size = new System.Drawing.Size(797, 153);
            this.tlDescription.TabIndex = 2;
            // 
            // tlTitleAndPeriods
            // 
            this.tlTitleAndPeriods.ColumnCount = 3;
            this.tlTitleAndPeriods.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlTitleAndPeriods.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlTitleAndPeriods.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tlTitleAndPeriods.Controls.Add(this.lblTask, 0, 0);
            this.tlTitleAndPeriods.Controls.Add(this.lblInstructions, 0, 1);
            this.tlTitleAndPeriods.Controls.Add(this.txtTask, 1, 0);
            this.tlTitleAndPeriods.Controls.Add(this.txtInstructions, 1, 1);
            this.tlTitleAndPeriods.Controls.Add(this.tlMenuButton, 2, 0);
            this.tlTitleAndPeriods.Controls.Add(this.lpPeriod, 2, 1);
            this.tlTitleAndPeriods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlTitleAndPeriods.Location = new System.Drawing.Point(0, 0);
            this.tlTitleAndPeriods.Margin = new System.Windows.Forms.Padding(0);
            this.tlTitleAndPeriods.Name = "tlTitleAndPeriods";
            this.tlTitleAndPeriods.RowCount = 2;
            this.tlTitleAndPeriods.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tlTitleAndPeriods.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlTitleAndPeriods.Size = new System.Drawing.Size(797, 95);
            this.tlTitleAndPeriods.TabIndex = 0;
            // 
            // lblTask
            // 
            this.lblTask.AutoSize = true;
            this.lblTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTask.Location = new System.Drawing.Point(3, 0);
            this.lblTask.Name = "lblTask";
            this.lblTask.Size = new System.Drawing.Size(64, 29);
            this.lblTask.TabIndex = 0;
            this.lblTask.Text = "Task:";
            this.lblTask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Location = new System.Drawing.Point(3, 35);
            this.lblInstructions.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(64, 13);
            this.lblInstructions.TabIndex = 1;
            this.lblInstructions.Text = "Instructions:";
            // 
            // txtTask
            // 
            this.txtTask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTask.Location = new System.Drawing.Point(73, 5);
            this.txtTask.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.txtTask.Name = "txtTask";
            this.txtTask.Size = new System.Drawing.Size(421, 20);
            this.txtTask.TabIndex = 2;
            // 
            // txtInstructions
            // 
            this.txtInstructions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInstructions.Location = new System.Drawing.Point(73, 32);
            this.txtInstructions.Multiline = true;
            this.txtInstructions.Name = "txtInstructions";
            this.txtInstructions.Size = new System.Drawing.Size(421, 60);
            this.txtInstructions.TabIndex = 3;
            // 
            // tlMenuButton
            // 
            this.tlMenuButton.ColumnCount = 3;
            this.tlMenuButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlMenuButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMenuButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlMenuButton.Controls.Add(this.btnMenu, 2, 0);
            this.tlMenuButton.Controls.Add(this.btnAttachments, 1, 0);
            this.tlMenuButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlMenuButton.Location = new System.Drawing.Point(497, 0);
            this.tlMenuButton.Margin = new System.Windows.Forms.Padding(0);
            this.tlMenuButton.Name = "tlMenuButton";
            this.tlMenuButton.RowCount = 1;
            this.tlMenuButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlMenuButton.Size = new System.Drawing.Size(300, 29);
            this.tlMenuButton.TabIndex = 4;
            // 
            // btnMenu
            // 
            this.btnMenu.Location = new System.Drawing.Point(222, 3);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(75, 23);
            this.btnMenu.TabIndex = 1;
            this.btnMenu.Text = "Menu";
            this.btnMenu.Visible = false;
            // 
            // btnAttachments
            // 
            this.btnAttachments.Location = new System.Drawing.Point(179, 3);
            this.btnAttachments.Name = "btnAttachments";
            this.btnAttachments.Size = new System.Drawing.Size(37, 23);
            this.btnAttachments.TabIndex = 2;
            // 
            // lpPeriod
            // 
            this.lpPeriod.ColumnCount = 3;
            this.lpPeriod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.lpPeriod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.lpPeriod.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.lpPeriod.Controls.Add(this.lblStart, 1, 0);
            this.lpPeriod.Controls.Add(this.lblEnd, 1, 1);
            this.lpPeriod.Controls.Add(this.dtpStart, 2, 0);
            this.lpPeriod.Controls.Add(this.dtpEnd, 2, 1);
            this.lpPeriod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lpPeriod.Location = new System.Drawing.Point(500, 32);
            this.lpPeriod.Name = "lpPeriod";
            this.lpPeriod.RowCount = 3;
            this.lpPeriod.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.lpPeriod.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.lpPeriod.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.lpPeriod.Size = new System.Drawing.Size(294, 60);
            this.lpPeriod.TabIndex = 5;
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStart.Location = new System.Drawing.Point(65, 0);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(32, 26);
            this.lblStart.TabIndex = 0;
            this.lblStart.Text = "Start:";
            this.lblStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEnd
            // 
            this.lblEnd.AutoSize = true;
            this.lblEnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnd.Location = new System.Drawing.Point(65, 26);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(32, 26);
            this.lblEnd.TabIndex = 1;
            this.lblEnd.Text = "End:";
            this.lblEnd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpStart
            // 
            this.dtpStart.AllDayTimeOfDay = "00:00";
            this.dtpStart.DatePartEnabled = true;
            this.dtpStart.Location = new System.Drawing.Point(103, 3);
            this.dtpStart.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(188, 22);
            this.dtpStart.TabIndex = 2;
            this.dtpStart.TimePartVisible = true;
            this.dtpStart.Value = new System.DateTime(2015, 2, 2, 16, 0, 0, 0);
            // 
            // dtpEnd
            // 
            this.dtpEnd.AllDayTimeOfDay = "00:00";
            this.dtpEnd.DatePartEnabled = true;
            this.dtpEnd.Location = new System.Drawing.Point(103, 29);
            this.dtpEnd.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(188, 22);
            this.dtpEnd.TabIndex = 3;
            this.dtpEnd.TimePartVisible = true;
            this.dtpEnd.Value = new System.DateTime(2015, 2, 2, 16, 0, 0, 0);
            // 
            // tlHowToRecordData
            // 
            this.tlHowToRecordData.AutoSize = true;
            this.tlHowToRecordData.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlHowToRecordData.ColumnCount = 5;
            this.tlHowToRecordData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlHowToRecordData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlHowToRecordData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlHowToRecordData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlHowToRecordData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlHowToRecordData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlHowToRecordData.Controls.Add(this.cbRecordData, 0, 0);
            this.tlHowToRecordData.Controls.Add(this.txtWhatDataToRecord, 1, 0);
            this.tlHowToRecordData.Controls.Add(this.lblDataType, 3, 0);
            this.tlHowToRecordData.Controls.Add(this.ctlDataType, 4, 0);
            this.tlHowToRecordData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlHowToRecordData.Location = new System.Drawing.Point(3, 98);
            this.tlHowToRecordData.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.tlHowToRecordData.Name = "tlHowToRecordData";
            this.tlHowToRecordData.RowCount = 1;
            this.tlHowToRecordData.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlHowToRecordData.Size = new System.Drawing.Size(794, 27);
            this.tlHowToRecordData.TabIndex = 1;
            // 
            // cbRecordData
            // 
            this.cbRecordData.AutoSize = true;
            this.cbRecordData.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbRecordData.Location = new System.Drawing.Point(3, 5);
            this.cbRecordData.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.cbRecordData.Name = "cbRecordData";
            this.cbRecordData.Size = new System.Drawing.Size(90, 17);
            this.cbRecordData.TabIndex = 0;
            this.cbRecordData.Text = "Record Data:";
            this.cbRecordData.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cbRecordData.UseVisualStyleBackColor = true;
            this.cbRecordData.CheckedChanged += new System.EventHandler(this.cbRecordData_CheckedChanged);
            // 
            // txtWhatDataToRecord
            // 
            this.txtWhatDataToRecord.Enabled = false;
            this.txtWhatDataToRecord.Location = new System.Drawing.Point(99, 3);
            this.txtWhatDataToRecord.Name = "txtWhatDataToRecord";
            this.txtWhatDataToRecord.Size = new System.Drawing.Size(100, 20);
            this.txtWhatDataToRecord.TabIndex = 1;
            // 
            // lblDataType
            // 
            this.lblDataType.AutoSize = true;
            this.lblDataType.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDataType.Location = new System.Drawing.Point(225, 5);
            this.lblDataType.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblDataType.Name = "lblDataType";
            this.lblDataType.Size = new System.Drawing.Size(60, 13);
            this.lblDataType.TabIndex = 2;
            this.lblDataType.Text = "Data Type:";
            // 
            // ctlDataType
            // 
            this.ctlDataType.AutoSize = true;
            this.ctlDataType.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ctlDataType.Enabled = false;
            this.ctlDataType.Location = new System.Drawing.Point(288, 0);
            this.ctlDataType.Margin = new System.Windows.Forms.Padding(0);
            this.ctlDataType.MaximumSize = new System.Drawing.Size(500, 90);
            this.ctlDataType.MinimumSize = new System.Drawing.Size(300, 27);
            this.ctlDataType.Name = "ctlDataType";
            this.ctlDataType.Size = new System.Drawing.Size(476, 27);
            this.ctlDataType.TabIndex = 3;
            this.ctlDataType.Value = "Text";
            // 
            // cbRequireWitness
            // 
            this.cbRequireWitness.AutoSize = true;
            this.cbRequireWitness.Location = new System.Drawing.Point(3, 131);
            this.cbRequireWitness.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.cbRequireWitness.Name = "cbRequireWitness";
            this.cbRequireWitness.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.cbRequireWitness.Size = new System.Drawing.Size(107, 17);
            this.cbRequireWitness.TabIndex = 4;
            this.cbRequireWitness.Text = "Require Witness";
            this.cbRequireWitness.UseVisualStyleBackColor = true;
            // 
            // performedByControl
            // 
            this.performedByControl.CheckboxText = "Restrict to:";
            this.performedByControl.Location = new System.Drawing.Point(3, 156);
            this.performedByControl.Name = "performedByControl";
            this.performedByControl.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.performedByControl.Size = new System.Drawing.Size(231, 20);
            this.toolTip.SetToolTip(this.performedByControl, "Restrict which users can administer this task.");
            // 
            // tlGrid
            // 
            this.tlGrid.ColumnCount = 2;
            this.tlGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlGrid.Controls.Add(this.lvTasks, 0, 0);
            this.tlGrid.Controls.Add(this.btnAddTask, 1, 0);
            this.tlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlGrid.Location = new System.Drawing.Point(3, 43);
            this.tlGrid.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tlGrid.Name = "tlGrid";
            this.tlGrid.RowCount = 1;
            this.tlGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlGrid.Size = new System.Drawing.Size(794, 243);
            this.tlGrid.TabIndex = 3;
            // 
            // lvTasks
            // 
            this.lvTasks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clhName,
            this.clhDetails,
            this.clhLastCompleted});
            this.lvTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTasks.FullRowSelect = true;
            this.lvTasks.HideSelection = false;
            this.lvTasks.Location = new System.Drawing.Point(3, 3);
            this.lvTasks.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.lvTasks.MultiSelect = false;
            this.lvTasks.Name = "lvTasks";
            this.lvTasks.Size = new System.Drawing.Size(707, 237);
            this.lvTasks.TabIndex = 0;
            this.lvTasks.UseCompatibleStateImageBehavior = false;
            this.lvTasks.View = System.Windows.Forms.View.Details;
            this.lvTasks.SelectedIndexChanged += new System.EventHandler(this.lvTasks_SelectedIndexChanged);
            // 
            // clhName
            // 
            this.clhName.Text = "Name";
            this.clhName.Width = 160;
            // 
            // clhDetails
            // 
            this.clhDetails.Text = "Details";
            this.clhDetails.Width = 300;
            // 
            // clhLastCompleted
            // 
            this.clhLastCompleted.Text = "Last Completed";
            this.clhLastCompleted.Width = 120;
            // 
            // btnAddTask
            // 
            this.btnAddTask.Location = new System.Drawing.Point(716, 3);
            this.btnAddTask.Name = "btnAddTask";
            this.btnAddTask.Size = new System.Drawing.Size(75, 23);
            this.btnAddTask.TabIndex = 1;
            this.btnAddTask.Text = "Add";
            this.btnAddTask.Click += new System.EventHandler(this.btnAddTask_Click);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.lblTaskCenter, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.cbShowDiscontinued, 2, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(794, 34);
            this.tableLayoutPanel3.TabIndex = 4;
            // 
            // lblTaskCenter
            // 
            this.lblTaskCenter.AutoSize = true;
            this.lblTaskCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaskCenter.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTaskCenter.Location = new System.Drawing.Point(3, 0);
            this.lblTaskCenter.Name = "lblTaskCenter";
            this.lblTaskCenter.Size = new System.Drawing.Size(140, 34);
            this.lblTaskCenter.TabIndex = 0;
            this.lblTaskCenter.Text = "Task Center";
            this.lblTaskCenter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbShowDiscontinued
            // 
            this.cbShowDiscontinued.AutoSize = true;
            this.cbShowDiscontinued.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbShowDiscontinued.Location = new System.Drawing.Point(209, 3);
            this.cbShowDiscontinued.Name = "cbShowDiscontinued";
            this.cbShowDiscontinued.Size = new System.Drawing.Size(118, 28);
            this.cbShowDiscontinued.TabIndex = 1;
            this.cbShowDiscontinued.Text = "Show Discontinued";
            this.cbShowDiscontinued.UseVisualStyleBackColor = true;
            this.cbShowDiscontinued.CheckedChanged += new System.EventHandler(this.cbShowDiscontinued_CheckedChanged);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 15000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            // 
            // TaskCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TaskCenter";
            this.Size = new System.Drawing.Size(804, 707);
            this.radPanel1.ResumeLayout(false);
            this.tlBaseLayout.ResumeLayout(false);
            this.tlBaseLayout.PerformLayout();
            this.tlBottomLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAdminHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.tlScheduleLayout.ResumeLayout(false);
            this.tlOptions.ResumeLayout(false);
            this.tlOptions.PerformLayout();
            this.tlpRoutineDetailsWithCompleationOptions.ResumeLayout(false);
            this.tlTypeOfSchedule.ResumeLayout(false);
            this.tlDetails.ResumeLayout(false);
            this.lpPerformTask.ResumeLayout(false);
            this.tlScheduleTime.ResumeLayout(false);
            this.tlScheduleTime.PerformLayout();
            this.tlOptionsDetails.ResumeLayout(false);
            this.tlOptionsDetails.PerformLayout();
            this.tlCompletionOptions.ResumeLayout(false);
            this.tlCompletionOptions.PerformLayout();
            this.tlRequireEveryTime.ResumeLayout(false);
            this.tlRequireEveryTime.PerformLayout();
            this.tlFloatingSchedule.ResumeLayout(false);
            this.tlFloatingSchedule.PerformLayout();
            this.flScheduleOptions.ResumeLayout(false);
            this.flScheduleOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picScheduleOptions)).EndInit();
            this.flDueDateTimeOptions.ResumeLayout(false);
            this.flDueDateTimeOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDueDateTimeOptions)).EndInit();
            this.tlDescription.ResumeLayout(false);
            this.tlDescription.PerformLayout();
            this.tlTitleAndPeriods.ResumeLayout(false);
            this.tlTitleAndPeriods.PerformLayout();
            this.tlMenuButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnMenu)).EndInit();
            this.lpPeriod.ResumeLayout(false);
            this.lpPeriod.PerformLayout();
            this.tlHowToRecordData.ResumeLayout(false);
            this.tlHowToRecordData.PerformLayout();
            this.tlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAddTask)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

		}
		private System.Windows.Forms.TableLayoutPanel tlBaseLayout;
		private System.Windows.Forms.TableLayoutPanel tlBottomLayout;
		private Telerik.WinControls.UI.RadButton btnAdminHistory;
		private Telerik.WinControls.UI.RadButton btnChangeLog;
		private Telerik.WinControls.UI.RadButton btnSave;
		private Telerik.WinControls.UI.RadButton btnCancel;
		private System.Windows.Forms.TableLayoutPanel tlScheduleLayout;
		private System.Windows.Forms.TableLayoutPanel tlpRoutineDetailsWithCompleationOptions;
		private System.Windows.Forms.TableLayoutPanel tlScheduleTime;
		private System.Windows.Forms.Label lblSchedule;
		private System.Windows.Forms.Panel pnlUnderLine;
		private System.Windows.Forms.TableLayoutPanel tlDescription;
		private System.Windows.Forms.TableLayoutPanel tlTitleAndPeriods;
		private System.Windows.Forms.Label lblTask;
		private System.Windows.Forms.Label lblInstructions;
		private System.Windows.Forms.TextBox txtTask;
		private System.Windows.Forms.TextBox txtInstructions;
		private System.Windows.Forms.TableLayoutPanel tlMenuButton;
		private Telerik.WinControls.UI.RadButton btnMenu;
		private System.Windows.Forms.TableLayoutPanel tlHowToRecordData;
		private System.Windows.Forms.CheckBox cbRecordData;
		private System.Windows.Forms.TextBox txtWhatDataToRecord;
		private System.Windows.Forms.Label lblDataType;
		private System.Windows.Forms.TableLayoutPanel lpPeriod;
        private System.Windows.Forms.TableLayoutPanel tlGrid;
        private System.Windows.Forms.ListView lvTasks;
        private Telerik.WinControls.UI.RadButton btnAddTask;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label lblTaskCenter;
        private System.Windows.Forms.CheckBox cbShowDiscontinued;
        private System.Windows.Forms.ColumnHeader clhName;
        private System.Windows.Forms.ColumnHeader clhDetails;
        private System.Windows.Forms.ColumnHeader clhLastCompleted;
		private System.Windows.Forms.Label lblStart;
		private System.Windows.Forms.Label lblEnd;
        private global::DortaRex.GalsaNex.Controls.Simple.DateTimePicker dtpStart;
        private global::DortaRex.GalsaNex.Controls.Simple.DateTimePicker dtpEnd;
		private global::DortaRex.GalsaNex.Controls.FacilityTasks.TypeSelectorForTrackingOption ctlDataType;
		private System.Windows.Forms.TableLayoutPanel tlDetails;
		private global::DortaRex.GalsaNex.Controls.FacilityTasks.ScheduleRepeatTimesControl ctlScheduleRepeatTime;
		private GalsaNex.Controls.Simple.DocumentAttachmentButton btnAttachments;
		private System.Windows.Forms.RadioButton optNonFloatingSchedule;
		private System.Windows.Forms.RadioButton optFloatingSchedule;
		private System.Windows.Forms.RadioButton optNotRequireResultEveryTime;
		private System.Windows.Forms.RadioButton optRequireResultEveryTime;
		private System.Windows.Forms.TableLayoutPanel tlOptions;
		private System.Windows.Forms.Label lblOptions;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TableLayoutPanel tlOptionsDetails;
		private System.Windows.Forms.TableLayoutPanel tlCompletionOptions;
		private System.Windows.Forms.Label lblAllowCompletionUpTo;
		private System.Windows.Forms.Label lblEarly;
		private System.Windows.Forms.Label lblMarksAsOverdueWhen;
		private System.Windows.Forms.Label lblAfter;
		private global::DortaRex.GalsaNex.Controls.FacilityTasks.OverduePeriodControl ctlAllowCompleationUpTo;
		private global::DortaRex.GalsaNex.Controls.FacilityTasks.OverduePeriodControl ctlMarksAsOverdueWhen;
		private System.Windows.Forms.Label lblEarlyLateOptions;
		private System.Windows.Forms.TableLayoutPanel tlTypeOfSchedule;
        private GalsaNex.Controls.Simple.ToggleButton optPrn;
		private GalsaNex.Controls.Simple.ToggleButton optRoutine;
		private System.Windows.Forms.TableLayoutPanel lpPerformTask;
        private global::DortaRex.GalsaNex.Controls.FacilityTasks.ScheduleRepeatCodeControl ctlScheduleRepeatCode;
		private System.Windows.Forms.TableLayoutPanel tlRequireEveryTime;
		private System.Windows.Forms.TableLayoutPanel tlFloatingSchedule;
		private System.Windows.Forms.FlowLayoutPanel flScheduleOptions;
		private System.Windows.Forms.Label lblSchedulingOptions;
		private System.Windows.Forms.PictureBox picScheduleOptions;
		private System.Windows.Forms.FlowLayoutPanel flDueDateTimeOptions;
		private System.Windows.Forms.Label lblDueDateTimeOptions;
		private System.Windows.Forms.PictureBox picDueDateTimeOptions;
		private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.CheckBox cbRequireWitness;
        private global::DortaRex.GalsaNex.Controls.Simple.PerformedByControl performedByControl;
	}
}
