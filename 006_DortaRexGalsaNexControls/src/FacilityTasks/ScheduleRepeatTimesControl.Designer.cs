namespace DortaRex.GalsaNex.Controls.FacilityTasks
{
    partial class ScheduleRepeatTimesControl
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
            this.tlBase = new System.Windows.Forms.TableLayoutPanel();
            this.flSpecificTime = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAddSpecificTime = new System.Windows.Forms.Button();
            this.tlEveryNHours = new System.Windows.Forms.TableLayoutPanel();
            this.lblEvery = new System.Windows.Forms.Label();
            this.lblHoursFrom = new System.Windows.Forms.Label();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.cbEveryNHours = new System.Windows.Forms.ComboBox();
            this.tlPerformAt = new System.Windows.Forms.TableLayoutPanel();
            this.lblPerformTaskAt = new System.Windows.Forms.Label();
            this.dtpPerformTaskAt = new System.Windows.Forms.DateTimePicker();
            this.tlTypeSelection = new System.Windows.Forms.TableLayoutPanel();
            this.optOnce = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optEveryNHours = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optAtSpecificTimes = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.tlBase.SuspendLayout();
            this.flSpecificTime.SuspendLayout();
            this.tlEveryNHours.SuspendLayout();
            this.tlPerformAt.SuspendLayout();
            this.tlTypeSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlBase
            // 
            this.tlBase.ColumnCount = 1;
            this.tlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlBase.Controls.Add(this.flSpecificTime, 0, 3);
            this.tlBase.Controls.Add(this.tlEveryNHours, 0, 2);
            this.tlBase.Controls.Add(this.tlPerformAt, 0, 1);
            this.tlBase.Controls.Add(this.tlTypeSelection, 0, 0);
            this.tlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlBase.Location = new System.Drawing.Point(0, 0);
            this.tlBase.Name = "tlBase";
            this.tlBase.RowCount = 4;
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlBase.Size = new System.Drawing.Size(766, 210);
            this.tlBase.TabIndex = 0;
            // 
            // flSpecificTime
            // 
            this.flSpecificTime.AutoScroll = true;
            this.flSpecificTime.BackColor = System.Drawing.Color.WhiteSmoke;
            this.flSpecificTime.Controls.Add(this.btnAddSpecificTime);
            this.flSpecificTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flSpecificTime.Location = new System.Drawing.Point(3, 93);
            this.flSpecificTime.Name = "flSpecificTime";
            this.flSpecificTime.Size = new System.Drawing.Size(760, 114);
            this.flSpecificTime.TabIndex = 5;
            // 
            // btnAddSpecificTime
            // 
            this.btnAddSpecificTime.Image = DortaRex.GalsaNex.Controls.Properties.Resources.new2;
            this.btnAddSpecificTime.Location = new System.Drawing.Point(2, 4);
            this.btnAddSpecificTime.Margin = new System.Windows.Forms.Padding(2, 4, 2, 2);
            this.btnAddSpecificTime.Name = "btnAddSpecificTime";
            this.btnAddSpecificTime.Size = new System.Drawing.Size(28, 28);
            this.btnAddSpecificTime.TabIndex = 0;
            this.btnAddSpecificTime.UseVisualStyleBackColor = true;
            this.btnAddSpecificTime.Click += new System.EventHandler(this.TimeControl_AddTimePicker);
            // 
            // tlEveryNHours
            // 
            this.tlEveryNHours.ColumnCount = 7;
            this.tlEveryNHours.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlEveryNHours.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlEveryNHours.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlEveryNHours.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.tlEveryNHours.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlEveryNHours.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.tlEveryNHours.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlEveryNHours.Controls.Add(this.lblEvery, 0, 0);
            this.tlEveryNHours.Controls.Add(this.lblHoursFrom, 2, 0);
            this.tlEveryNHours.Controls.Add(this.dtpFrom, 3, 0);
            this.tlEveryNHours.Controls.Add(this.lblTo, 4, 0);
            this.tlEveryNHours.Controls.Add(this.dtpTo, 5, 0);
            this.tlEveryNHours.Controls.Add(this.cbEveryNHours, 1, 0);
            this.tlEveryNHours.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlEveryNHours.Location = new System.Drawing.Point(3, 63);
            this.tlEveryNHours.Name = "tlEveryNHours";
            this.tlEveryNHours.RowCount = 1;
            this.tlEveryNHours.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlEveryNHours.Size = new System.Drawing.Size(760, 24);
            this.tlEveryNHours.TabIndex = 4;
            // 
            // lblEvery
            // 
            this.lblEvery.AutoSize = true;
            this.lblEvery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEvery.Location = new System.Drawing.Point(3, 0);
            this.lblEvery.Name = "lblEvery";
            this.lblEvery.Size = new System.Drawing.Size(34, 24);
            this.lblEvery.TabIndex = 0;
            this.lblEvery.Text = "Every";
            this.lblEvery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblHoursFrom
            // 
            this.lblHoursFrom.AutoSize = true;
            this.lblHoursFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHoursFrom.Location = new System.Drawing.Point(103, 0);
            this.lblHoursFrom.Name = "lblHoursFrom";
            this.lblHoursFrom.Size = new System.Drawing.Size(61, 24);
            this.lblHoursFrom.TabIndex = 2;
            this.lblHoursFrom.Text = "Hours From";
            this.lblHoursFrom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtpFrom
            // 
            this.dtpFrom.CustomFormat = "HH:mm";
            this.dtpFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new System.Drawing.Point(170, 3);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.ShowUpDown = true;
            this.dtpFrom.Size = new System.Drawing.Size(71, 20);
            this.dtpFrom.TabIndex = 3;
            this.dtpFrom.ValueChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTo.Location = new System.Drawing.Point(247, 0);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(20, 24);
            this.lblTo.TabIndex = 4;
            this.lblTo.Text = "To";
            this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtpTo
            // 
            this.dtpTo.CustomFormat = "HH:mm";
            this.dtpTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(273, 3);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.ShowUpDown = true;
            this.dtpTo.Size = new System.Drawing.Size(71, 20);
            this.dtpTo.TabIndex = 5;
            this.dtpTo.ValueChanged += new System.EventHandler(this.dtpTo_ValueChanged);
            // 
            // cbEveryNHours
            // 
            this.cbEveryNHours.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEveryNHours.FormattingEnabled = true;
            this.cbEveryNHours.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.cbEveryNHours.Location = new System.Drawing.Point(43, 3);
            this.cbEveryNHours.MaxDropDownItems = 12;
            this.cbEveryNHours.Name = "cbEveryNHours";
            this.cbEveryNHours.Size = new System.Drawing.Size(54, 21);
            this.cbEveryNHours.TabIndex = 6;
            this.cbEveryNHours.SelectedIndexChanged += new System.EventHandler(this.cbEveryNHours_SelectedIndexChanged);
            // 
            // tlPerformAt
            // 
            this.tlPerformAt.ColumnCount = 4;
            this.tlPerformAt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlPerformAt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.tlPerformAt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlPerformAt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlPerformAt.Controls.Add(this.lblPerformTaskAt, 0, 0);
            this.tlPerformAt.Controls.Add(this.dtpPerformTaskAt, 1, 0);
            this.tlPerformAt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlPerformAt.Location = new System.Drawing.Point(3, 33);
            this.tlPerformAt.Name = "tlPerformAt";
            this.tlPerformAt.RowCount = 1;
            this.tlPerformAt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlPerformAt.Size = new System.Drawing.Size(760, 24);
            this.tlPerformAt.TabIndex = 3;
            // 
            // lblPerformTaskAt
            // 
            this.lblPerformTaskAt.AutoSize = true;
            this.lblPerformTaskAt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPerformTaskAt.Location = new System.Drawing.Point(3, 0);
            this.lblPerformTaskAt.Name = "lblPerformTaskAt";
            this.lblPerformTaskAt.Size = new System.Drawing.Size(81, 24);
            this.lblPerformTaskAt.TabIndex = 0;
            this.lblPerformTaskAt.Text = "Perform task at ";
            this.lblPerformTaskAt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtpPerformTaskAt
            // 
            this.dtpPerformTaskAt.CustomFormat = "HH:mm";
            this.dtpPerformTaskAt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpPerformTaskAt.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPerformTaskAt.Location = new System.Drawing.Point(90, 3);
            this.dtpPerformTaskAt.Name = "dtpPerformTaskAt";
            this.dtpPerformTaskAt.ShowUpDown = true;
            this.dtpPerformTaskAt.Size = new System.Drawing.Size(71, 20);
            this.dtpPerformTaskAt.TabIndex = 1;
            this.dtpPerformTaskAt.ValueChanged += new System.EventHandler(this.dtpPerformTaskAt_ValueChanged);
            // 
            // tlTypeSelection
            // 
            this.tlTypeSelection.ColumnCount = 4;
            this.tlTypeSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlTypeSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlTypeSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlTypeSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlTypeSelection.Controls.Add(this.optOnce, 0, 0);
            this.tlTypeSelection.Controls.Add(this.optEveryNHours, 1, 0);
            this.tlTypeSelection.Controls.Add(this.optAtSpecificTimes, 2, 0);
            this.tlTypeSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlTypeSelection.Location = new System.Drawing.Point(0, 0);
            this.tlTypeSelection.Margin = new System.Windows.Forms.Padding(0);
            this.tlTypeSelection.Name = "tlTypeSelection";
            this.tlTypeSelection.RowCount = 1;
            this.tlTypeSelection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlTypeSelection.Size = new System.Drawing.Size(766, 30);
            this.tlTypeSelection.TabIndex = 2;
            // 
            // optOnce
            // 
            this.optOnce.Location = new System.Drawing.Point(3, 3);
            this.optOnce.Name = "optOnce";
            this.optOnce.OneWayToggle = true;
            this.optOnce.Size = new System.Drawing.Size(75, 23);
            this.optOnce.TabIndex = 0;
            this.optOnce.Text = "Once";
            this.optOnce.IsCheckedChanged += new System.EventHandler(this.optOnce_IsCheckedChanged);
            // 
            // optEveryNHours
            // 
            this.optEveryNHours.Location = new System.Drawing.Point(84, 3);
            this.optEveryNHours.Name = "optEveryNHours";
            this.optEveryNHours.OneWayToggle = true;
            this.optEveryNHours.Size = new System.Drawing.Size(120, 23);
            this.optEveryNHours.TabIndex = 1;
            this.optEveryNHours.Text = "Every N Hours";
            this.optEveryNHours.IsCheckedChanged += new System.EventHandler(this.optEveryNHours_IsCheckedChanged);
            // 
            // optAtSpecificTimes
            // 
            this.optAtSpecificTimes.Location = new System.Drawing.Point(210, 3);
            this.optAtSpecificTimes.Name = "optAtSpecificTimes";
            this.optAtSpecificTimes.OneWayToggle = true;
            this.optAtSpecificTimes.Size = new System.Drawing.Size(130, 23);
            this.optAtSpecificTimes.TabIndex = 2;
            this.optAtSpecificTimes.Text = "At Specific Times";
            this.optAtSpecificTimes.IsCheckedChanged += new System.EventHandler(this.optAtSpecificTimes_IsCheckedChanged);
            // 
            // ScheduleRepeatTimesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlBase);
            this.Name = "ScheduleRepeatTimesControl";
            this.Size = new System.Drawing.Size(766, 210);
            this.tlBase.ResumeLayout(false);
            this.flSpecificTime.ResumeLayout(false);
            this.tlEveryNHours.ResumeLayout(false);
            this.tlEveryNHours.PerformLayout();
            this.tlPerformAt.ResumeLayout(false);
            this.tlPerformAt.PerformLayout();
            this.tlTypeSelection.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlBase;
        private System.Windows.Forms.TableLayoutPanel tlTypeSelection;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optOnce;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optEveryNHours;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optAtSpecificTimes;
        private System.Windows.Forms.TableLayoutPanel tlPerformAt;
        private System.Windows.Forms.Label lblPerformTaskAt;
        private System.Windows.Forms.DateTimePicker dtpPerformTaskAt;
        private System.Windows.Forms.TableLayoutPanel tlEveryNHours;
        private System.Windows.Forms.Label lblEvery;
        private System.Windows.Forms.Label lblHoursFrom;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.ComboBox cbEveryNHours;
        private System.Windows.Forms.FlowLayoutPanel flSpecificTime;
        private System.Windows.Forms.Button btnAddSpecificTime;
    }
}
