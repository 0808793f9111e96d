namespace DortaRex.GalsaNex.Controls.FacilityTasks
{
    partial class ScheduleRepeatCodeControl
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
            this.tlBase = new System.Windows.Forms.TableLayoutPanel();
            this.lbTitle = new System.Windows.Forms.Label();
            this.cbScheduleType = new System.Windows.Forms.ComboBox();
            this.tlOptions = new System.Windows.Forms.TableLayoutPanel();
            this.pnlDaysOfMonth = new System.Windows.Forms.Panel();
            this.txtDaysOfMonth = new System.Windows.Forms.TextBox();
            this._lblDOM = new System.Windows.Forms.Label();
            this.pnlDaysButtons = new System.Windows.Forms.Panel();
            this.btnSaturday = new Telerik.WinControls.UI.RadToggleButton();
            this.btnFriday = new Telerik.WinControls.UI.RadToggleButton();
            this.btnThursday = new Telerik.WinControls.UI.RadToggleButton();
            this.btnWednesday = new Telerik.WinControls.UI.RadToggleButton();
            this.btnTuesday = new Telerik.WinControls.UI.RadToggleButton();
            this.btnMonday = new Telerik.WinControls.UI.RadToggleButton();
            this.btnSunday = new Telerik.WinControls.UI.RadToggleButton();
            this.pnlEveryNDays = new System.Windows.Forms.Panel();
            this.dtpStartingDate = new System.Windows.Forms.DateTimePicker();
            this.txtNDaysValue = new System.Windows.Forms.TextBox();
            this._lblEvery = new System.Windows.Forms.Label();
            this._lblDaysStarting = new System.Windows.Forms.Label();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tlBase.SuspendLayout();
            this.tlOptions.SuspendLayout();
            this.pnlDaysOfMonth.SuspendLayout();
            this.pnlDaysButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaturday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFriday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnThursday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWednesday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTuesday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMonday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSunday)).BeginInit();
            this.pnlEveryNDays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // tlBase
            // 
            this.tlBase.ColumnCount = 3;
            this.tlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlBase.Controls.Add(this.lbTitle, 0, 0);
            this.tlBase.Controls.Add(this.cbScheduleType, 1, 0);
            this.tlBase.Controls.Add(this.tlOptions, 2, 0);
            this.tlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlBase.Location = new System.Drawing.Point(0, 0);
            this.tlBase.Margin = new System.Windows.Forms.Padding(0);
            this.tlBase.Name = "tlBase";
            this.tlBase.RowCount = 1;
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlBase.Size = new System.Drawing.Size(573, 196);
            this.tlBase.TabIndex = 0;
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTitle.Location = new System.Drawing.Point(3, 5);
            this.lbTitle.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lbTitle.Size = new System.Drawing.Size(27, 191);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "Title";
            // 
            // cbScheduleType
            // 
            this.cbScheduleType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbScheduleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbScheduleType.FormattingEnabled = true;
            this.cbScheduleType.Location = new System.Drawing.Point(36, 3);
            this.cbScheduleType.Name = "cbScheduleType";
            this.cbScheduleType.Size = new System.Drawing.Size(121, 21);
            this.cbScheduleType.TabIndex = 1;
            this.cbScheduleType.SelectedIndexChanged += new System.EventHandler(this.cbScheduleType_SelectedIndexChanged);
            this.cbScheduleType.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbScheduleType_Format);
            // 
            // tlOptions
            // 
            this.tlOptions.ColumnCount = 1;
            this.tlOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlOptions.Controls.Add(this.pnlDaysOfMonth, 0, 1);
            this.tlOptions.Controls.Add(this.pnlDaysButtons, 0, 1);
            this.tlOptions.Controls.Add(this.pnlEveryNDays, 0, 0);
            this.tlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlOptions.Location = new System.Drawing.Point(160, 0);
            this.tlOptions.Margin = new System.Windows.Forms.Padding(0);
            this.tlOptions.Name = "tlOptions";
            this.tlOptions.RowCount = 2;
            this.tlOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlOptions.Size = new System.Drawing.Size(413, 196);
            this.tlOptions.TabIndex = 2;
            // 
            // pnlDaysOfMonth
            // 
            this.pnlDaysOfMonth.Controls.Add(this.txtDaysOfMonth);
            this.pnlDaysOfMonth.Controls.Add(this._lblDOM);
            this.pnlDaysOfMonth.Location = new System.Drawing.Point(0, 31);
            this.pnlDaysOfMonth.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlDaysOfMonth.Name = "pnlDaysOfMonth";
            this.pnlDaysOfMonth.Size = new System.Drawing.Size(250, 25);
            this.pnlDaysOfMonth.TabIndex = 8;
            this.pnlDaysOfMonth.Visible = false;
            // 
            // txtDaysOfMonth
            // 
            this.txtDaysOfMonth.AcceptsReturn = true;
            this.txtDaysOfMonth.Location = new System.Drawing.Point(63, 1);
            this.txtDaysOfMonth.Name = "txtDaysOfMonth";
            this.txtDaysOfMonth.Size = new System.Drawing.Size(172, 20);
            this.txtDaysOfMonth.TabIndex = 0;
            this.txtDaysOfMonth.Text = "30";
            this.txtDaysOfMonth.Validating += new System.ComponentModel.CancelEventHandler(this.txtDaysOfMonth_Validating);
            // 
            // _lblDOM
            // 
            this._lblDOM.AutoSize = true;
            this._lblDOM.Location = new System.Drawing.Point(4, 4);
            this._lblDOM.Name = "_lblDOM";
            this._lblDOM.Size = new System.Drawing.Size(57, 13);
            this._lblDOM.TabIndex = 0;
            this._lblDOM.Text = "On Day(s):";
            // 
            // pnlDaysButtons
            // 
            this.pnlDaysButtons.Controls.Add(this.btnSaturday);
            this.pnlDaysButtons.Controls.Add(this.btnFriday);
            this.pnlDaysButtons.Controls.Add(this.btnThursday);
            this.pnlDaysButtons.Controls.Add(this.btnWednesday);
            this.pnlDaysButtons.Controls.Add(this.btnTuesday);
            this.pnlDaysButtons.Controls.Add(this.btnMonday);
            this.pnlDaysButtons.Controls.Add(this.btnSunday);
            this.pnlDaysButtons.Location = new System.Drawing.Point(0, 56);
            this.pnlDaysButtons.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDaysButtons.Name = "pnlDaysButtons";
            this.pnlDaysButtons.Size = new System.Drawing.Size(245, 28);
            this.pnlDaysButtons.TabIndex = 7;
            this.pnlDaysButtons.Visible = false;
            this.pnlDaysButtons.Validating += new System.ComponentModel.CancelEventHandler(this.pnlDaysButtons_Validating);
            // 
            // btnSaturday
            // 
            this.btnSaturday.Location = new System.Drawing.Point(203, 2);
            this.btnSaturday.Name = "btnSaturday";
            this.btnSaturday.Padding = new System.Windows.Forms.Padding(2);
            this.btnSaturday.RootElement.ControlBounds = new System.Drawing.Rectangle(203, 2, 110, 24);
            this.btnSaturday.Size = new System.Drawing.Size(33, 23);
            this.btnSaturday.TabIndex = 6;
            this.btnSaturday.Text = "S";
            this.btnSaturday.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnDaysOfWeek_ToggleStateChanged);
            // 
            // btnFriday
            // 
            this.btnFriday.Location = new System.Drawing.Point(170, 2);
            this.btnFriday.Name = "btnFriday";
            this.btnFriday.Padding = new System.Windows.Forms.Padding(2);
            this.btnFriday.RootElement.ControlBounds = new System.Drawing.Rectangle(170, 2, 110, 24);
            this.btnFriday.Size = new System.Drawing.Size(33, 23);
            this.btnFriday.TabIndex = 5;
            this.btnFriday.Text = "F";
            this.btnFriday.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnDaysOfWeek_ToggleStateChanged);
            // 
            // btnThursday
            // 
            this.btnThursday.Location = new System.Drawing.Point(137, 2);
            this.btnThursday.Name = "btnThursday";
            this.btnThursday.Padding = new System.Windows.Forms.Padding(2);
            this.btnThursday.RootElement.ControlBounds = new System.Drawing.Rectangle(137, 2, 110, 24);
            this.btnThursday.Size = new System.Drawing.Size(33, 23);
            this.btnThursday.TabIndex = 4;
            this.btnThursday.Text = "T";
            this.btnThursday.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnDaysOfWeek_ToggleStateChanged);
            // 
            // btnWednesday
            // 
            this.btnWednesday.Location = new System.Drawing.Point(104, 2);
            this.btnWednesday.Name = "btnWednesday";
            this.btnWednesday.Padding = new System.Windows.Forms.Padding(2);
            this.btnWednesday.RootElement.ControlBounds = new System.Drawing.Rectangle(104, 2, 110, 24);
            this.btnWednesday.Size = new System.Drawing.Size(33, 23);
            this.btnWednesday.TabIndex = 3;
            this.btnWednesday.Text = "W";
            this.btnWednesday.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnDaysOfWeek_ToggleStateChanged);
            // 
            // btnTuesday
            // 
            this.btnTuesday.Location = new System.Drawing.Point(71, 2);
            this.btnTuesday.Name = "btnTuesday";
            this.btnTuesday.Padding = new System.Windows.Forms.Padding(2);
            this.btnTuesday.RootElement.ControlBounds = new System.Drawing.Rectangle(71, 2, 110, 24);
            this.btnTuesday.Size = new System.Drawing.Size(33, 23);
            this.btnTuesday.TabIndex = 2;
            this.btnTuesday.Text = "T";
            this.btnTuesday.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnDaysOfWeek_ToggleStateChanged);
            // 
            // btnMonday
            // 
            this.btnMonday.Location = new System.Drawing.Point(38, 2);
            this.btnMonday.Name = "btnMonday";
            this.btnMonday.Padding = new System.Windows.Forms.Padding(2);
            this.btnMonday.RootElement.ControlBounds = new System.Drawing.Rectangle(38, 2, 110, 24);
            this.btnMonday.Size = new System.Drawing.Size(33, 23);
            this.btnMonday.TabIndex = 1;
            this.btnMonday.Text = "M";
            this.btnMonday.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnDaysOfWeek_ToggleStateChanged);
            // 
            // btnSunday
            // 
            this.btnSunday.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSunday.Location = new System.Drawing.Point(5, 2);
            this.btnSunday.Name = "btnSunday";
            this.btnSunday.Padding = new System.Windows.Forms.Padding(2);
            this.btnSunday.RootElement.ControlBounds = new System.Drawing.Rectangle(5, 2, 110, 24);
            this.btnSunday.Size = new System.Drawing.Size(33, 23);
            this.btnSunday.TabIndex = 0;
            this.btnSunday.Text = "S";
            this.btnSunday.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnDaysOfWeek_ToggleStateChanged);
            // 
            // pnlEveryNDays
            // 
            this.pnlEveryNDays.Controls.Add(this.dtpStartingDate);
            this.pnlEveryNDays.Controls.Add(this.txtNDaysValue);
            this.pnlEveryNDays.Controls.Add(this._lblEvery);
            this.pnlEveryNDays.Controls.Add(this._lblDaysStarting);
            this.pnlEveryNDays.Location = new System.Drawing.Point(0, 3);
            this.pnlEveryNDays.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlEveryNDays.Name = "pnlEveryNDays";
            this.pnlEveryNDays.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlEveryNDays.Size = new System.Drawing.Size(295, 25);
            this.pnlEveryNDays.TabIndex = 6;
            this.pnlEveryNDays.Visible = false;
            // 
            // dtpStartingDate
            // 
            this.dtpStartingDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStartingDate.Location = new System.Drawing.Point(154, 1);
            this.dtpStartingDate.Name = "dtpStartingDate";
            this.dtpStartingDate.ShowCheckBox = true;
            this.dtpStartingDate.Size = new System.Drawing.Size(122, 20);
            this.dtpStartingDate.TabIndex = 1;
            this.dtpStartingDate.Validating += new System.ComponentModel.CancelEventHandler(this.dtpStartingDate_Validating);
            // 
            // txtNDaysValue
            // 
            this.txtNDaysValue.Location = new System.Drawing.Point(37, 1);
            this.txtNDaysValue.Name = "txtNDaysValue";
            this.txtNDaysValue.Size = new System.Drawing.Size(30, 20);
            this.txtNDaysValue.TabIndex = 0;
            this.txtNDaysValue.Text = "30";
            this.txtNDaysValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNDaysValue.Validating += new System.ComponentModel.CancelEventHandler(this.txtNDaysValue_Validating);
            // 
            // _lblEvery
            // 
            this._lblEvery.AutoSize = true;
            this._lblEvery.Location = new System.Drawing.Point(4, 4);
            this._lblEvery.Name = "_lblEvery";
            this._lblEvery.Size = new System.Drawing.Size(34, 13);
            this._lblEvery.TabIndex = 0;
            this._lblEvery.Text = "Every";
            // 
            // _lblDaysStarting
            // 
            this._lblDaysStarting.Location = new System.Drawing.Point(80, 4);
            this._lblDaysStarting.Name = "_lblDaysStarting";
            this._lblDaysStarting.Size = new System.Drawing.Size(75, 14);
            this._lblDaysStarting.TabIndex = 0;
            this._lblDaysStarting.Text = "Days, Starting";
            // 
            // errProvider
            // 
            this.errProvider.ContainerControl = this;
            // 
            // ScheduleRepeatCodeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlBase);
            this.Name = "ScheduleRepeatCodeControl";
            this.Size = new System.Drawing.Size(573, 196);
            this.tlBase.ResumeLayout(false);
            this.tlBase.PerformLayout();
            this.tlOptions.ResumeLayout(false);
            this.pnlDaysOfMonth.ResumeLayout(false);
            this.pnlDaysOfMonth.PerformLayout();
            this.pnlDaysButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSaturday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFriday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnThursday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWednesday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTuesday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMonday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSunday)).EndInit();
            this.pnlEveryNDays.ResumeLayout(false);
            this.pnlEveryNDays.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlBase;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.ComboBox cbScheduleType;
        private System.Windows.Forms.TableLayoutPanel tlOptions;
        private System.Windows.Forms.Panel pnlEveryNDays;
        private System.Windows.Forms.TextBox txtNDaysValue;
        private System.Windows.Forms.Label _lblEvery;
        private System.Windows.Forms.Label _lblDaysStarting;
        private System.Windows.Forms.Panel pnlDaysButtons;
        private Telerik.WinControls.UI.RadToggleButton btnSaturday;
        private Telerik.WinControls.UI.RadToggleButton btnFriday;
        private Telerik.WinControls.UI.RadToggleButton btnThursday;
        private Telerik.WinControls.UI.RadToggleButton btnWednesday;
        private Telerik.WinControls.UI.RadToggleButton btnTuesday;
        private Telerik.WinControls.UI.RadToggleButton btnMonday;
        private Telerik.WinControls.UI.RadToggleButton btnSunday;
        private System.Windows.Forms.Panel pnlDaysOfMonth;
        private System.Windows.Forms.TextBox txtDaysOfMonth;
        private System.Windows.Forms.Label _lblDOM;
        private System.Windows.Forms.DateTimePicker dtpStartingDate;
        private System.Windows.Forms.ErrorProvider errProvider;
    }
}
