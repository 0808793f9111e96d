namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    partial class TaskMaintenance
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label taskNameLabel;
            System.Windows.Forms.Label taskDescriptionLabel;
            System.Windows.Forms.Label scheduledTimeLabel;
            System.Windows.Forms.Label completedTimeLabel;
            System.Windows.Forms.Label completionResultsLabel;
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn2 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.taskListGridView = new Telerik.WinControls.UI.RadGridView();
            this.taskListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.controlsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.toggleCompleted = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.toggleScheduled = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this._lblView = new System.Windows.Forms.Label();
            this.controlsPanel = new System.Windows.Forms.Panel();
            this.completedTasksControlsPanel = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.endDatePicker = new System.Windows.Forms.DateTimePicker();
            this.startDatePicker = new System.Windows.Forms.DateTimePicker();
            this.scheduledControlsPanel = new System.Windows.Forms.Panel();
            this.newButton = new Telerik.WinControls.UI.RadButton();
            this.newLabel = new System.Windows.Forms.Label();
            this.deleteLabel = new System.Windows.Forms.Label();
            this.deleteButton = new Telerik.WinControls.UI.RadButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnPrint = new DortaRex.GalsaNex.Controls.Simple.PrintExportButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.taskViewDetailsPanel = new System.Windows.Forms.Panel();
            this.lblCompletedBy = new System.Windows.Forms.Label();
            this.lblEnteredBy = new System.Windows.Forms.Label();
            this.completionResultsTextBox = new System.Windows.Forms.TextBox();
            this.taskBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.completedTimeTextBox = new System.Windows.Forms.TextBox();
            this.scheduledTimeTextBox1 = new System.Windows.Forms.TextBox();
            this.taskDescriptionTextBox1 = new System.Windows.Forms.TextBox();
            this.taskNameTextBox1 = new System.Windows.Forms.TextBox();
            this.taskEditorPanel = new System.Windows.Forms.Panel();
            this.cbReminderMinutes = new DortaRex.GalsaNex.Controls.Simple.DurationComboBox();
            this._lblReminderMins = new System.Windows.Forms.Label();
            this._lblSchedTime = new System.Windows.Forms.Label();
            this.scheduledTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.saveButton = new Telerik.WinControls.UI.RadButton();
            this.undoButton = new Telerik.WinControls.UI.RadButton();
            this.taskDescriptionTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.taskNameTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            taskNameLabel = new System.Windows.Forms.Label();
            taskDescriptionLabel = new System.Windows.Forms.Label();
            scheduledTimeLabel = new System.Windows.Forms.Label();
            completedTimeLabel = new System.Windows.Forms.Label();
            completionResultsLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskListGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskListGridView.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskListBindingSource)).BeginInit();
            this.panel2.SuspendLayout();
            this.controlsLayoutPanel.SuspendLayout();
            this.panel4.SuspendLayout();
            this.controlsPanel.SuspendLayout();
            this.completedTasksControlsPanel.SuspendLayout();
            this.scheduledControlsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteButton)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            this.panel3.SuspendLayout();
            this.taskViewDetailsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskBindingSource)).BeginInit();
            this.taskEditorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.undoButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // taskNameLabel
            // 
            taskNameLabel.AutoSize = true;
            taskNameLabel.Location = new System.Drawing.Point(4, 6);
            taskNameLabel.Name = "taskNameLabel";
            taskNameLabel.Size = new System.Drawing.Size(34, 13);
            taskNameLabel.TabIndex = 0;
            taskNameLabel.Text = "Task:";
            // 
            // taskDescriptionLabel
            // 
            taskDescriptionLabel.AutoSize = true;
            taskDescriptionLabel.Location = new System.Drawing.Point(3, 33);
            taskDescriptionLabel.Name = "taskDescriptionLabel";
            taskDescriptionLabel.Size = new System.Drawing.Size(42, 13);
            taskDescriptionLabel.TabIndex = 2;
            taskDescriptionLabel.Text = "Details:";
            // 
            // scheduledTimeLabel
            // 
            scheduledTimeLabel.AutoSize = true;
            scheduledTimeLabel.Location = new System.Drawing.Point(348, 12);
            scheduledTimeLabel.Name = "scheduledTimeLabel";
            scheduledTimeLabel.Size = new System.Drawing.Size(61, 13);
            scheduledTimeLabel.TabIndex = 4;
            scheduledTimeLabel.Text = "Scheduled:";
            // 
            // completedTimeLabel
            // 
            completedTimeLabel.AutoSize = true;
            completedTimeLabel.Location = new System.Drawing.Point(347, 58);
            completedTimeLabel.Name = "completedTimeLabel";
            completedTimeLabel.Size = new System.Drawing.Size(60, 13);
            completedTimeLabel.TabIndex = 6;
            completedTimeLabel.Text = "Completed:";
            // 
            // completionResultsLabel
            // 
            completionResultsLabel.AutoSize = true;
            completionResultsLabel.Location = new System.Drawing.Point(6, 86);
            completionResultsLabel.Name = "completionResultsLabel";
            completionResultsLabel.Size = new System.Drawing.Size(45, 13);
            completionResultsLabel.TabIndex = 8;
            completionResultsLabel.Text = "Results:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(656, 449);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.taskListGridView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 63);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(650, 263);
            this.panel1.TabIndex = 0;
            // 
            // taskListGridView
            // 
            this.taskListGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskListGridView.EnableGrouping = false;
            this.taskListGridView.Location = new System.Drawing.Point(0, 0);
            // 
            // 
            // 
            this.taskListGridView.MasterTemplate.AllowAddNewRow = false;
            this.taskListGridView.MasterTemplate.AllowDeleteRow = false;
            this.taskListGridView.MasterTemplate.AllowEditRow = false;
            this.taskListGridView.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewTextBoxColumn1.FieldName = "TaskName";
            gridViewTextBoxColumn1.HeaderText = "Task Name";
            gridViewTextBoxColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Name = "TaskName0";
            gridViewTextBoxColumn1.Width = 110;
            gridViewTextBoxColumn2.FieldName = "TaskDescription";
            gridViewTextBoxColumn2.HeaderText = "Task Details";
            gridViewTextBoxColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Name = "TaskDescription0";
            gridViewTextBoxColumn2.Width = 200;
            gridViewDateTimeColumn1.FieldName = "ScheduledTime";
            gridViewDateTimeColumn1.FormatString = "{0:dd-MMM-yyyy}";
            gridViewDateTimeColumn1.HeaderText = "Scheduled";
            gridViewDateTimeColumn1.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewDateTimeColumn1.ReadOnly = true;
            gridViewDateTimeColumn1.Name = "ScheduledTime0";
            gridViewDateTimeColumn1.Width = 110;
            gridViewTextBoxColumn3.FieldName = "CompletionResults";
            gridViewTextBoxColumn3.HeaderText = "Result";
            gridViewTextBoxColumn3.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn3.IsVisible = false;
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Name = "CompletionResults0";
            gridViewTextBoxColumn3.Width = 110;
            gridViewTextBoxColumn3.MinWidth = 60;
            gridViewDateTimeColumn2.FieldName = "CompletedTime";
            gridViewDateTimeColumn2.FormatString = "{0:dd-MMM-yyyy}";
            gridViewDateTimeColumn2.HeaderText = "Completed Time";
            gridViewDateTimeColumn2.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewDateTimeColumn2.IsVisible = false;
            gridViewDateTimeColumn2.ReadOnly = true;
            gridViewDateTimeColumn2.Name = "CompletedTime0";
            gridViewDateTimeColumn2.Width = 110;
            gridViewDateTimeColumn2.MinWidth = 110;
            gridViewTextBoxColumn4.FieldName = "CompletedBy";
            gridViewTextBoxColumn4.HeaderText = "Completed By";
            gridViewTextBoxColumn4.HeaderTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            gridViewTextBoxColumn4.IsVisible = false;
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Name = "CompletedBy0";
            gridViewTextBoxColumn4.Width = 110;
            gridViewTextBoxColumn4.MinWidth = 90;
            this.taskListGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.taskListGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.taskListGridView.MasterTemplate.Columns.Add(gridViewDateTimeColumn1);
            this.taskListGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.taskListGridView.MasterTemplate.Columns.Add(gridViewDateTimeColumn2);
            this.taskListGridView.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.taskListGridView.MasterTemplate.DataSource = this.taskListBindingSource;
            this.taskListGridView.Name = "taskListGridView";
            this.taskListGridView.ShowGroupPanel = false;
            this.taskListGridView.Size = new System.Drawing.Size(650, 263);
            this.taskListGridView.TabIndex = 2;
            this.taskListGridView.Text = "radGridView1";
            this.taskListGridView.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.taskListGridView_CellFormatting);
            this.taskListGridView.CurrentRowChanged += new Telerik.WinControls.UI.CurrentRowChangedEventHandler(this.taskListGridView_CurrentRowChanged);
            // 
            // taskListBindingSource
            // 
            this.taskListBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.TaskList);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.controlsLayoutPanel);
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(647, 54);
            this.panel2.TabIndex = 1;
            // 
            // controlsLayoutPanel
            // 
            this.controlsLayoutPanel.ColumnCount = 3;
            this.controlsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.controlsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.controlsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.controlsLayoutPanel.Controls.Add(this.panel4, 1, 0);
            this.controlsLayoutPanel.Controls.Add(this.controlsPanel, 0, 0);
            this.controlsLayoutPanel.Controls.Add(this.panel5, 2, 0);
            this.controlsLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.controlsLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlsLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.controlsLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.controlsLayoutPanel.Name = "controlsLayoutPanel";
            this.controlsLayoutPanel.RowCount = 1;
            this.controlsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.controlsLayoutPanel.Size = new System.Drawing.Size(647, 54);
            this.controlsLayoutPanel.TabIndex = 34;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.toggleCompleted);
            this.panel4.Controls.Add(this.toggleScheduled);
            this.panel4.Controls.Add(this._lblView);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(447, 0);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(140, 54);
            this.panel4.TabIndex = 1;
            // 
            // toggleCompleted
            // 
            this.toggleCompleted.Location = new System.Drawing.Point(46, 28);
            this.toggleCompleted.Name = "toggleCompleted";
            this.toggleCompleted.OneWayToggle = true;
            this.toggleCompleted.Size = new System.Drawing.Size(92, 25);
            this.toggleCompleted.TabIndex = 1;
            this.toggleCompleted.Text = "Completed";
            this.toggleCompleted.IsCheckedChanged += new System.EventHandler(this.toggleCompleted_CheckedChanged);
            // 
            // toggleScheduled
            // 
            this.toggleScheduled.IsChecked = true;
            this.toggleScheduled.Location = new System.Drawing.Point(46, 1);
            this.toggleScheduled.Name = "toggleScheduled";
            this.toggleScheduled.OneWayToggle = true;
            this.toggleScheduled.Size = new System.Drawing.Size(92, 25);
            this.toggleScheduled.TabIndex = 0;
            this.toggleScheduled.Text = "Scheduled";
            this.toggleCompleted.Enabled = true;
            this.toggleScheduled.IsCheckedChanged += new System.EventHandler(this.toggleScheduled_CheckedChanged);
            // 
            // _lblView
            // 
            this._lblView.AutoSize = true;
            this._lblView.Location = new System.Drawing.Point(9, 5);
            this._lblView.Name = "_lblView";
            this._lblView.Size = new System.Drawing.Size(33, 13);
            this._lblView.TabIndex = 0;
            this._lblView.Text = "View:";
            // 
            // controlsPanel
            // 
            this.controlsPanel.Controls.Add(this.completedTasksControlsPanel);
            this.controlsPanel.Controls.Add(this.scheduledControlsPanel);
            this.controlsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlsPanel.Location = new System.Drawing.Point(0, 0);
            this.controlsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.controlsPanel.Name = "controlsPanel";
            this.controlsPanel.Size = new System.Drawing.Size(467, 54);
            this.controlsPanel.TabIndex = 1;
            // 
            // completedTasksControlsPanel
            // 
            this.completedTasksControlsPanel.Controls.Add(this.label6);
            this.completedTasksControlsPanel.Controls.Add(this.label5);
            this.completedTasksControlsPanel.Controls.Add(this.endDatePicker);
            this.completedTasksControlsPanel.Controls.Add(this.startDatePicker);
            this.completedTasksControlsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.completedTasksControlsPanel.Location = new System.Drawing.Point(0, 0);
            this.completedTasksControlsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.completedTasksControlsPanel.Name = "completedTasksControlsPanel";
            this.completedTasksControlsPanel.Size = new System.Drawing.Size(467, 54);
            this.completedTasksControlsPanel.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "End Date";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Start Date";
            // 
            // endDatePicker
            // 
            this.endDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.endDatePicker.Location = new System.Drawing.Point(84, 31);
            this.endDatePicker.Name = "endDatePicker";
            this.endDatePicker.Size = new System.Drawing.Size(131, 20);
            this.endDatePicker.TabIndex = 1;
            this.endDatePicker.ValueChanged += new System.EventHandler(this.datePicker_ValueChanged);
            this.endDatePicker.Validating += new System.ComponentModel.CancelEventHandler(this.datePicker_Validating);
            // 
            // startDatePicker
            // 
            this.startDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.startDatePicker.Location = new System.Drawing.Point(84, 4);
            this.startDatePicker.Name = "startDatePicker";
            this.startDatePicker.Size = new System.Drawing.Size(131, 20);
            this.startDatePicker.TabIndex = 0;
            this.startDatePicker.ValueChanged += new System.EventHandler(this.datePicker_ValueChanged);
            this.startDatePicker.Validating += new System.ComponentModel.CancelEventHandler(this.datePicker_Validating);
            // 
            // scheduledControlsPanel
            // 
            this.scheduledControlsPanel.Controls.Add(this.newButton);
            this.scheduledControlsPanel.Controls.Add(this.newLabel);
            this.scheduledControlsPanel.Controls.Add(this.deleteLabel);
            this.scheduledControlsPanel.Controls.Add(this.deleteButton);
            this.scheduledControlsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scheduledControlsPanel.Location = new System.Drawing.Point(0, 0);
            this.scheduledControlsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.scheduledControlsPanel.Name = "scheduledControlsPanel";
            this.scheduledControlsPanel.Size = new System.Drawing.Size(467, 54);
            this.scheduledControlsPanel.TabIndex = 32;
            // 
            // newButton
            // 
            this.newButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.newButton.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.new2;
            this.newButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.newButton.Location = new System.Drawing.Point(3, 3);
            this.newButton.Name = "newButton";
            this.newButton.Size = new System.Drawing.Size(35, 34);
            this.newButton.TabIndex = 28;
            this.newButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.newButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.newButton.Click += new System.EventHandler(this.newButton_Click);
            // 
            // newLabel
            // 
            this.newLabel.AutoSize = true;
            this.newLabel.Location = new System.Drawing.Point(3, 39);
            this.newLabel.Name = "newLabel";
            this.newLabel.Size = new System.Drawing.Size(35, 13);
            this.newLabel.TabIndex = 30;
            this.newLabel.Text = "[New]";
            // 
            // deleteLabel
            // 
            this.deleteLabel.AutoSize = true;
            this.deleteLabel.Location = new System.Drawing.Point(42, 39);
            this.deleteLabel.Name = "deleteLabel";
            this.deleteLabel.Size = new System.Drawing.Size(44, 13);
            this.deleteLabel.TabIndex = 31;
            this.deleteLabel.Text = "[Delete]";
            // 
            // deleteButton
            // 
            this.deleteButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.deleteButton.Enabled = false;
            this.deleteButton.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.delete3;
            this.deleteButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.deleteButton.Location = new System.Drawing.Point(44, 3);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(35, 34);
            this.deleteButton.TabIndex = 29;
            this.deleteButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.deleteButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.btnPrint);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(590, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(54, 48);
            this.panel5.TabIndex = 2;
            // 
            // btnPrint
            // 
            this.btnPrint.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnPrint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Location = new System.Drawing.Point(3, 12);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(46, 24);
            this.btnPrint.TabIndex = 16;
            this.btnPrint.Text = "Print";
            this.btnPrint.PrintClick += new System.EventHandler(this.btnPrint_PrintClick);
            this.btnPrint.ExportCSVClick += new System.EventHandler(this.btnPrint_EportCSVClick);
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.Controls.Add(this.taskViewDetailsPanel);
            this.panel3.Controls.Add(this.taskEditorPanel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 329);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(656, 120);
            this.panel3.TabIndex = 2;
            // 
            // taskViewDetailsPanel
            // 
            this.taskViewDetailsPanel.Controls.Add(this.lblCompletedBy);
            this.taskViewDetailsPanel.Controls.Add(this.lblEnteredBy);
            this.taskViewDetailsPanel.Controls.Add(completionResultsLabel);
            this.taskViewDetailsPanel.Controls.Add(this.completionResultsTextBox);
            this.taskViewDetailsPanel.Controls.Add(completedTimeLabel);
            this.taskViewDetailsPanel.Controls.Add(this.completedTimeTextBox);
            this.taskViewDetailsPanel.Controls.Add(scheduledTimeLabel);
            this.taskViewDetailsPanel.Controls.Add(this.scheduledTimeTextBox1);
            this.taskViewDetailsPanel.Controls.Add(taskDescriptionLabel);
            this.taskViewDetailsPanel.Controls.Add(this.taskDescriptionTextBox1);
            this.taskViewDetailsPanel.Controls.Add(taskNameLabel);
            this.taskViewDetailsPanel.Controls.Add(this.taskNameTextBox1);
            this.taskViewDetailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskViewDetailsPanel.Location = new System.Drawing.Point(0, 0);
            this.taskViewDetailsPanel.Name = "taskViewDetailsPanel";
            this.taskViewDetailsPanel.Size = new System.Drawing.Size(656, 120);
            this.taskViewDetailsPanel.TabIndex = 42;
            // 
            // lblCompletedBy
            // 
            this.lblCompletedBy.AutoSize = true;
            this.lblCompletedBy.Location = new System.Drawing.Point(413, 81);
            this.lblCompletedBy.Name = "lblCompletedBy";
            this.lblCompletedBy.Size = new System.Drawing.Size(152, 13);
            this.lblCompletedBy.TabIndex = 10;
            this.lblCompletedBy.Text = "by safkasdl;fkjs  asdflksadflkjdf";
            this.lblCompletedBy.Visible = false;
            // 
            // lblEnteredBy
            // 
            this.lblEnteredBy.AutoSize = true;
            this.lblEnteredBy.Location = new System.Drawing.Point(413, 31);
            this.lblEnteredBy.Name = "lblEnteredBy";
            this.lblEnteredBy.Size = new System.Drawing.Size(97, 13);
            this.lblEnteredBy.TabIndex = 10;
            this.lblEnteredBy.Text = "by xxxxxxx  xxxxxxx";
            this.lblEnteredBy.Visible = false;
            // 
            // completionResultsTextBox
            // 
            this.completionResultsTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.taskBindingSource, "CompletionResults", true));
            this.completionResultsTextBox.Location = new System.Drawing.Point(77, 83);
            this.completionResultsTextBox.Name = "completionResultsTextBox";
            this.completionResultsTextBox.ReadOnly = true;
            this.completionResultsTextBox.Size = new System.Drawing.Size(259, 20);
            this.completionResultsTextBox.TabIndex = 9;
            // 
            // taskBindingSource
            // 
            this.taskBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.Task);
            this.taskBindingSource.CurrentItemChanged += new System.EventHandler(this.taskBindingSource_CurrentItemChanged);
            // 
            // completedTimeTextBox
            // 
            this.completedTimeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.taskBindingSource, "CompletedTime", true));
            this.completedTimeTextBox.Location = new System.Drawing.Point(413, 56);
            this.completedTimeTextBox.Name = "completedTimeTextBox";
            this.completedTimeTextBox.ReadOnly = true;
            this.completedTimeTextBox.Size = new System.Drawing.Size(116, 20);
            this.completedTimeTextBox.TabIndex = 7;
            // 
            // scheduledTimeTextBox1
            // 
            this.scheduledTimeTextBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.taskBindingSource, "ScheduledTime", true));
            this.scheduledTimeTextBox1.Location = new System.Drawing.Point(413, 8);
            this.scheduledTimeTextBox1.Name = "scheduledTimeTextBox1";
            this.scheduledTimeTextBox1.ReadOnly = true;
            this.scheduledTimeTextBox1.Size = new System.Drawing.Size(116, 20);
            this.scheduledTimeTextBox1.TabIndex = 5;
            // 
            // taskDescriptionTextBox1
            // 
            this.taskDescriptionTextBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.taskBindingSource, "TaskDescription", true));
            this.taskDescriptionTextBox1.Location = new System.Drawing.Point(77, 29);
            this.taskDescriptionTextBox1.Multiline = true;
            this.taskDescriptionTextBox1.Name = "taskDescriptionTextBox1";
            this.taskDescriptionTextBox1.ReadOnly = true;
            this.taskDescriptionTextBox1.Size = new System.Drawing.Size(259, 47);
            this.taskDescriptionTextBox1.TabIndex = 3;
            // 
            // taskNameTextBox1
            // 
            this.taskNameTextBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.taskBindingSource, "TaskName", true));
            this.taskNameTextBox1.Location = new System.Drawing.Point(78, 4);
            this.taskNameTextBox1.Name = "taskNameTextBox1";
            this.taskNameTextBox1.ReadOnly = true;
            this.taskNameTextBox1.Size = new System.Drawing.Size(258, 20);
            this.taskNameTextBox1.TabIndex = 1;
            // 
            // taskEditorPanel
            // 
            this.taskEditorPanel.AutoScroll = true;
            this.taskEditorPanel.Controls.Add(this.cbReminderMinutes);
            this.taskEditorPanel.Controls.Add(this._lblReminderMins);
            this.taskEditorPanel.Controls.Add(this._lblSchedTime);
            this.taskEditorPanel.Controls.Add(this.scheduledTimeDateTimePicker);
            this.taskEditorPanel.Controls.Add(this.radLabel4);
            this.taskEditorPanel.Controls.Add(this.saveButton);
            this.taskEditorPanel.Controls.Add(this.undoButton);
            this.taskEditorPanel.Controls.Add(this.taskDescriptionTextBox);
            this.taskEditorPanel.Controls.Add(this.label2);
            this.taskEditorPanel.Controls.Add(this.taskNameTextBox);
            this.taskEditorPanel.Controls.Add(this.label3);
            this.taskEditorPanel.Controls.Add(this.radLabel3);
            this.taskEditorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskEditorPanel.Location = new System.Drawing.Point(0, 0);
            this.taskEditorPanel.Name = "taskEditorPanel";
            this.taskEditorPanel.Size = new System.Drawing.Size(656, 120);
            this.taskEditorPanel.TabIndex = 3;
            // 
            // cbReminderMinutes
            // 
            this.cbReminderMinutes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbReminderMinutes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbReminderMinutes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReminderMinutes.FormattingEnabled = true;
            this.cbReminderMinutes.Location = new System.Drawing.Point(378, 31);
            this.cbReminderMinutes.Name = "cbReminderMinutes";
            this.cbReminderMinutes.Size = new System.Drawing.Size(162, 21);
            this.cbReminderMinutes.TabIndex = 3;
            this.cbReminderMinutes.SelectedValueChanged += new System.EventHandler(this.cbReminderMinutes_SelectedValueChanged);
            // 
            // _lblReminderMins
            // 
            this._lblReminderMins.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblReminderMins.AutoSize = true;
            this._lblReminderMins.Location = new System.Drawing.Point(309, 33);
            this._lblReminderMins.Name = "_lblReminderMins";
            this._lblReminderMins.Size = new System.Drawing.Size(55, 13);
            this._lblReminderMins.TabIndex = 0;
            this._lblReminderMins.Text = "Reminder:";
            // 
            // _lblSchedTime
            // 
            this._lblSchedTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSchedTime.AutoSize = true;
            this._lblSchedTime.Location = new System.Drawing.Point(309, 7);
            this._lblSchedTime.Name = "_lblSchedTime";
            this._lblSchedTime.Size = new System.Drawing.Size(61, 13);
            this._lblSchedTime.TabIndex = 0;
            this._lblSchedTime.Text = "Scheduled:";
            // 
            // scheduledTimeDateTimePicker
            // 
            this.scheduledTimeDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.scheduledTimeDateTimePicker.CustomFormat = "dd-MMM-yyyy h:mm tt";
            this.scheduledTimeDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.taskBindingSource, "ScheduledTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.scheduledTimeDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.scheduledTimeDateTimePicker.Location = new System.Drawing.Point(378, 3);
            this.scheduledTimeDateTimePicker.Name = "scheduledTimeDateTimePicker";
            this.scheduledTimeDateTimePicker.Size = new System.Drawing.Size(162, 20);
            this.scheduledTimeDateTimePicker.TabIndex = 2;
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(5, 4);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(34, 16);
            this.radLabel4.TabIndex = 0;
            this.radLabel4.Text = "Task:";
            this.radLabel4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.saveButton.Enabled = false;
            this.saveButton.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.save_24;
            this.saveButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.saveButton.Location = new System.Drawing.Point(566, 3);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(33, 34);
            this.saveButton.TabIndex = 10;
            this.saveButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.saveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // undoButton
            // 
            this.undoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.undoButton.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.undoButton.Enabled = false;
            this.undoButton.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.Edit_UndoHS;
            this.undoButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.undoButton.Location = new System.Drawing.Point(612, 3);
            this.undoButton.Name = "undoButton";
            this.undoButton.Size = new System.Drawing.Size(33, 34);
            this.undoButton.TabIndex = 11;
            this.undoButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.undoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.undoButton.Click += new System.EventHandler(this.undoButton_Click);
            // 
            // taskDescriptionTextBox
            // 
            this.taskDescriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.taskDescriptionTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.taskBindingSource, "TaskDescription", true));
            this.taskDescriptionTextBox.Location = new System.Drawing.Point(77, 30);
            this.taskDescriptionTextBox.Multiline = true;
            this.taskDescriptionTextBox.Name = "taskDescriptionTextBox";
            this.taskDescriptionTextBox.Size = new System.Drawing.Size(223, 56);
            this.taskDescriptionTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(563, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "[Save]";
            // 
            // taskNameTextBox
            // 
            this.taskNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.taskNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.taskBindingSource, "TaskName", true));
            this.taskNameTextBox.Location = new System.Drawing.Point(77, 4);
            this.taskNameTextBox.Name = "taskNameTextBox";
            this.taskNameTextBox.Size = new System.Drawing.Size(223, 20);
            this.taskNameTextBox.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(609, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "[Cancel]";
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(6, 31);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(44, 16);
            this.radLabel3.TabIndex = 0;
            this.radLabel3.Text = "Details:";
            this.radLabel3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // TaskMaintenance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TaskMaintenance";
            this.Size = new System.Drawing.Size(656, 449);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskListGridView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskListGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskListBindingSource)).EndInit();
            this.panel2.ResumeLayout(false);
            this.controlsLayoutPanel.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.controlsPanel.ResumeLayout(false);
            this.completedTasksControlsPanel.ResumeLayout(false);
            this.completedTasksControlsPanel.PerformLayout();
            this.scheduledControlsPanel.ResumeLayout(false);
            this.scheduledControlsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteButton)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            this.panel3.ResumeLayout(false);
            this.taskViewDetailsPanel.ResumeLayout(false);
            this.taskViewDetailsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskBindingSource)).EndInit();
            this.taskEditorPanel.ResumeLayout(false);
            this.taskEditorPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.undoButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private Telerik.WinControls.UI.RadGridView taskListGridView;
        public System.Windows.Forms.Label newLabel;
        public Telerik.WinControls.UI.RadButton newButton;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label label2;
        public Telerik.WinControls.UI.RadButton undoButton;
        public Telerik.WinControls.UI.RadButton saveButton;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private System.Windows.Forms.BindingSource taskBindingSource;
        private System.Windows.Forms.TextBox taskDescriptionTextBox;
        private System.Windows.Forms.TextBox taskNameTextBox;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.BindingSource taskListBindingSource;
        public System.Windows.Forms.Label deleteLabel;
        public Telerik.WinControls.UI.RadButton deleteButton;
        private System.Windows.Forms.TableLayoutPanel controlsLayoutPanel;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel controlsPanel;
        private System.Windows.Forms.Panel scheduledControlsPanel;
        private System.Windows.Forms.Panel completedTasksControlsPanel;
        private System.Windows.Forms.DateTimePicker endDatePicker;
        private System.Windows.Forms.DateTimePicker startDatePicker;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel taskViewDetailsPanel;
        private System.Windows.Forms.Panel taskEditorPanel;
        private System.Windows.Forms.TextBox taskDescriptionTextBox1;
        private System.Windows.Forms.TextBox taskNameTextBox1;
        private System.Windows.Forms.TextBox completionResultsTextBox;
        private System.Windows.Forms.TextBox completedTimeTextBox;
        private System.Windows.Forms.TextBox scheduledTimeTextBox1;
        private System.Windows.Forms.DateTimePicker scheduledTimeDateTimePicker;
        public System.Windows.Forms.Label _lblReminderMins;
        public System.Windows.Forms.Label _lblSchedTime;
        private System.Windows.Forms.Label _lblView;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton toggleCompleted;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton toggleScheduled;
        private System.Windows.Forms.Label lblCompletedBy;
        private System.Windows.Forms.Label lblEnteredBy;
        private System.Windows.Forms.Panel panel5;
        private DortaRex.GalsaNex.Controls.Simple.PrintExportButton btnPrint;
        private DortaRex.GalsaNex.Controls.Simple.DurationComboBox cbReminderMinutes;
    }
}
