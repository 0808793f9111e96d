/*
 * Dialog that creates a task for a given patient and lets the user enter its name, description,
 * due time and reminder minutes. Both constructors bind the patient to display-only controls and
 * bind a new task from Patient.CreateTask to the editable ones, so edits reach the task through
 * data binding. The second constructor can preset and lock fields and hands the task back to the
 * caller. The OK handler validates, commits and optionally saves the task, and sets DialogResult
 * itself so that a failed attempt leaves the dialog open.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Core.CSLACore;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class CreateNewTaskFrm : SkinnedFormBase
    {
        private Patient _patient;
        private System.ComponentModel.IContainer components;

        private DateTimePicker scheduledTimeDateTimePicker;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private PictureBox picturePictureBox;
        private Label roomNumberLabel1;
        private Label nickNameLabel1;
        private Label fullNameLabel1;
        private NumericUpDown nudReminderMins;
        private BindingSource taskBindingSource;
        private BindingSource patientBindingSource;
        private TextBox taskNameTextBox;
        private RichTextBox taskDescriptionTextBox;

        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnOK;
        private Task _task;
        private Label _lblTime;
        private Label label1;
        /// <summary>
        /// If true the Save() method of the Task object has not been invoked
        /// </summary>
        private bool _withoutSave;

        /// <summary>
        /// Guid of the task created in the constructor, available once either constructor has run.
        /// </summary>
        public Guid TaskGuid
        {
            get { return _task.TaskGuid; }
        }

        public CreateNewTaskFrm(Patient patient)
        {
            InitializeComponent();
            scheduledTimeDateTimePicker.CustomFormat = DateFormat.ShortDateTimeFormat;
            _patient = patient;
            patientBindingSource.DataSource = _patient;
            _task = _patient.CreateTask();
            taskBindingSource.DataSource = _task;
            scheduledTimeDateTimePicker.CustomFormat = DateFormat.ShortDateTimeFormat;
        }
        /// <summary>
        /// Each preset that is non-empty or non-null is written to the task, and its input is made
        /// read-only or disabled so the user fills in only the rest. The ref parameter receives the
        /// same task object, so with withoutSave true the edited but unsaved task stays reachable
        /// by the caller.
        /// </summary>
        public CreateNewTaskFrm(Patient patient, string taskName, string Description, DateTime? scheduledTime, int? reminderMins, bool withoutSave, ref Task task)
        {
            InitializeComponent();
            scheduledTimeDateTimePicker.CustomFormat = DateFormat.ShortDateTimeFormat;
            _patient = patient;
            patientBindingSource.DataSource = _patient;
            _task = _patient.CreateTask();
            taskBindingSource.DataSource = _task;

            _withoutSave = withoutSave;
            task = _task;

            if (!string.IsNullOrEmpty(taskName))
            {
                _task.TaskName = taskName;
                taskNameTextBox.ReadOnly = true;
                taskDescriptionTextBox.Focus();
            }
            if (!string.IsNullOrEmpty(Description))
            {
                _task.TaskDescription = Description;
                taskDescriptionTextBox.ReadOnly = true;
            }
            if (scheduledTime != null)
            {
                _task.ScheduledTime = scheduledTime.Value;
                scheduledTimeDateTimePicker.Enabled = false;
            }
            if (reminderMins != null)
            {
                _task.ReminderMinutes = reminderMins.Value;
                nudReminderMins.Enabled = false;
            }
        }
        private void saveButton_Click(object sender, EventArgs e)
        {
            // When the task reports it cannot be saved, a message is shown instead and nothing is
            // committed.
            if (_task.IsSavable)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The name is checked here in addition to the task's own rules. With an empty
                    // name DialogResult is left untouched, and btnOK sets none, so the dialog
                    // stays open.
                    if (string.IsNullOrEmpty(_task.TaskName))
                    {
                        MessageBoxOK.ShowMessageBox("Invalid Entry", "You must enter a Task Name.", this.ParentForm, MessageBoxIcon.Warning);
                        taskNameTextBox.Focus();
                    }
                    else
                    {
                        // ApplyEdit commits the bound edits to the task before Save, so Save
                        // stores what the user entered.
                        _task.ApplyEdit();
                        if (_withoutSave == false)
                            _task.Save();
                        // The monitor is asked to refresh its status only when offline mode is on,
                        // after the task has been handled.
                        if (DortaRex.GalsaNex.Objects.Offline.OfflineMonitor.OfflineEnabled)
                        {
                            DortaRex.GalsaNex.Objects.Offline.OfflineMonitor.CurrentMonitor.RefreshStatusInfo();
                        }
                        // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                }
                catch (Exception ex)
                {
                    ExceptionDialog.DisplayException(ex, this);
                    // Keeps the dialog open because the task was not stored.
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
            else
            {
                MessageBoxOK.ShowObjectCannotBeSaved(_task, "Task", this.ParentForm);
                // Keeps the dialog open so the broken rules can be corrected.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: btnOK routes to saveButton_Click, btnCancel closes with Cancel, and the
        /// reminder spinner runs from -120 to 120 in steps of 10.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label roomNumberLabel;
            this.taskBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.scheduledTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.taskDescriptionTextBox = new System.Windows.Forms.RichTextBox();
            this.taskNameTextBox = new System.Windows.Forms.TextBox();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.patientBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.picturePictureBox = new System.Windows.Forms.PictureBox();
            this.fullNameLabel1 = new System.Windows.Forms.Label();
            this.nickNameLabel1 = new System.Windows.Forms.Label();
            this.roomNumberLabel1 = new System.Windows.Forms.Label();
            this.nudReminderMins = new System.Windows.Forms.NumericUpDown();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this._lblTime = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            roomNumberLabel = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.patientBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picturePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReminderMins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.label1);
            this.contentPanel.Controls.Add(this._lblTime);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.nudReminderMins);
            this.contentPanel.Controls.Add(roomNumberLabel);
            this.contentPanel.Controls.Add(this.roomNumberLabel1);
            this.contentPanel.Controls.Add(this.nickNameLabel1);
            this.contentPanel.Controls.Add(this.fullNameLabel1);
            this.contentPanel.Controls.Add(this.picturePictureBox);
            this.contentPanel.Controls.Add(this.scheduledTimeDateTimePicker);
            this.contentPanel.Controls.Add(this.radLabel4);
            this.contentPanel.Controls.Add(this.taskNameTextBox);
            this.contentPanel.Controls.Add(this.radLabel3);
            this.contentPanel.Controls.Add(this.taskDescriptionTextBox);
            this.contentPanel.Size = new System.Drawing.Size(525, 329);
            this.contentPanel.TabIndex = 0;
            // 
            // roomNumberLabel
            // 
            roomNumberLabel.AutoSize = true;
            roomNumberLabel.Location = new System.Drawing.Point(144, 81);
            roomNumberLabel.Name = "roomNumberLabel";
            roomNumberLabel.Size = new System.Drawing.Size(78, 13);
            roomNumberLabel.TabIndex = 56;
            roomNumberLabel.Text = "Room Number:";
            // 
            // taskBindingSource
            // 
            this.taskBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.Task);
            // 
            // scheduledTimeDateTimePicker
            // 
            this.scheduledTimeDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.scheduledTimeDateTimePicker.CustomFormat = "dd-MMM-yyyy h:mm tt";
            this.scheduledTimeDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.taskBindingSource, "ScheduledTime", true));
            this.scheduledTimeDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.scheduledTimeDateTimePicker.Location = new System.Drawing.Point(195, 108);
            this.scheduledTimeDateTimePicker.Name = "scheduledTimeDateTimePicker";
            this.scheduledTimeDateTimePicker.Size = new System.Drawing.Size(141, 20);
            this.scheduledTimeDateTimePicker.TabIndex = 0;
            // 
            // radLabel4
            // 
            this.radLabel4.BackColor = System.Drawing.Color.White;
            this.radLabel4.Location = new System.Drawing.Point(6, 131);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(61, 18);
            this.radLabel4.TabIndex = 49;
            this.radLabel4.Text = "Task Name";
            this.radLabel4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // taskDescriptionTextBox
            // 
            this.taskDescriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.taskDescriptionTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.taskBindingSource, "TaskDescription", true));
            this.taskDescriptionTextBox.Location = new System.Drawing.Point(9, 191);
            this.taskDescriptionTextBox.Name = "taskDescriptionTextBox";
            this.taskDescriptionTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.taskDescriptionTextBox.Size = new System.Drawing.Size(508, 93);
            this.taskDescriptionTextBox.TabIndex = 3;
            this.taskDescriptionTextBox.Text = "";
            // 
            // taskNameTextBox
            // 
            this.taskNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.taskNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.taskBindingSource, "TaskName", true));
            this.taskNameTextBox.Location = new System.Drawing.Point(9, 149);
            this.taskNameTextBox.Name = "taskNameTextBox";
            this.taskNameTextBox.Size = new System.Drawing.Size(506, 20);
            this.taskNameTextBox.TabIndex = 2;
            // 
            // radLabel3
            // 
            this.radLabel3.BackColor = System.Drawing.Color.White;
            this.radLabel3.Location = new System.Drawing.Point(6, 172);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(88, 18);
            this.radLabel3.TabIndex = 48;
            this.radLabel3.Text = "Task Description";
            this.radLabel3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // patientBindingSource
            // 
            this.patientBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.Patient);
            // 
            // picturePictureBox
            // 
            this.picturePictureBox.DataBindings.Add(new System.Windows.Forms.Binding("Image", this.patientBindingSource, "Picture", true));
            this.picturePictureBox.Location = new System.Drawing.Point(9, 3);
            this.picturePictureBox.Name = "picturePictureBox";
            this.picturePictureBox.Size = new System.Drawing.Size(120, 120);
            this.picturePictureBox.TabIndex = 54;
            this.picturePictureBox.TabStop = false;
            // 
            // fullNameLabel1
            // 
            this.fullNameLabel1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "FullName", true));
            this.fullNameLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fullNameLabel1.Location = new System.Drawing.Point(142, 8);
            this.fullNameLabel1.Name = "fullNameLabel1";
            this.fullNameLabel1.Size = new System.Drawing.Size(229, 23);
            this.fullNameLabel1.TabIndex = 55;
            this.fullNameLabel1.Text = "First Last";
            this.fullNameLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nickNameLabel1
            // 
            this.nickNameLabel1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "NickName", true));
            this.nickNameLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nickNameLabel1.Location = new System.Drawing.Point(142, 35);
            this.nickNameLabel1.Name = "nickNameLabel1";
            this.nickNameLabel1.Size = new System.Drawing.Size(229, 23);
            this.nickNameLabel1.TabIndex = 56;
            this.nickNameLabel1.Text = "Preferred Name";
            this.nickNameLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // roomNumberLabel1
            // 
            this.roomNumberLabel1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.patientBindingSource, "RoomNumber", true));
            this.roomNumberLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.roomNumberLabel1.Location = new System.Drawing.Point(228, 77);
            this.roomNumberLabel1.Name = "roomNumberLabel1";
            this.roomNumberLabel1.Size = new System.Drawing.Size(100, 23);
            this.roomNumberLabel1.TabIndex = 57;
            this.roomNumberLabel1.Tag = "";
            this.roomNumberLabel1.Text = "123";
            // 
            // nudReminderMins
            // 
            this.nudReminderMins.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudReminderMins.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.taskBindingSource, "ReminderMinutes", true));
            this.nudReminderMins.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudReminderMins.Location = new System.Drawing.Point(463, 108);
            this.nudReminderMins.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.nudReminderMins.Minimum = new decimal(new int[] {
            120,
            0,
            0,
            -2147483648});
            this.nudReminderMins.Name = "nudReminderMins";
            this.nudReminderMins.Size = new System.Drawing.Size(52, 20);
            this.nudReminderMins.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(440, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(359, 290);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // _lblTime
            // 
            this._lblTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblTime.AutoSize = true;
            this._lblTime.Location = new System.Drawing.Point(150, 110);
            this._lblTime.Name = "_lblTime";
            this._lblTime.Size = new System.Drawing.Size(30, 13);
            this._lblTime.TabIndex = 63;
            this._lblTime.Text = "Due:";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(362, 110);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 64;
            this.label1.Text = "Reminder Minutes:";
            // 
            // CreateNewTaskFrm
            // 
            this.Caption = "Create New Task";
            this.ClientSize = new System.Drawing.Size(537, 385);
            this.Name = "CreateNewTaskFrm";
            this.Text = "Create New Task";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.patientBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picturePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReminderMins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
