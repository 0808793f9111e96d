namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class AdvancedScheduleEdit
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

        private void InitializeComponent()
        {
            this.optDayInMonth = new System.Windows.Forms.RadioButton();
            this.pnlWeeks = new System.Windows.Forms.Panel();
            this.optFourth = new System.Windows.Forms.RadioButton();
            this.optThird = new System.Windows.Forms.RadioButton();
            this.optSecond = new System.Windows.Forms.RadioButton();
            this.optFirst = new System.Windows.Forms.RadioButton();
            this.pnlDays = new System.Windows.Forms.Panel();
            this.optDay7 = new System.Windows.Forms.RadioButton();
            this.optDay6 = new System.Windows.Forms.RadioButton();
            this.optDay4 = new System.Windows.Forms.RadioButton();
            this.optDay5 = new System.Windows.Forms.RadioButton();
            this.optDay3 = new System.Windows.Forms.RadioButton();
            this.optDay2 = new System.Windows.Forms.RadioButton();
            this.optDay1 = new System.Windows.Forms.RadioButton();
            this._lblEachMo = new System.Windows.Forms.Label();
            this.optYearly = new System.Windows.Forms.RadioButton();
            this.dpDayOfYear = new System.Windows.Forms.DateTimePicker();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.optEvenDays = new System.Windows.Forms.RadioButton();
            this.optOddDays = new System.Windows.Forms.RadioButton();
            this.optGiveHold = new System.Windows.Forms.RadioButton();
            this.tlpGiveHold = new System.Windows.Forms.TableLayoutPanel();
            this.flpGiveHold = new System.Windows.Forms.FlowLayoutPanel();
            this.lblGive = new System.Windows.Forms.Label();
            this.txtGive = new DortaRex.GalsaNex.Controls.Simple.NumericTextBox();
            this.lblHold = new System.Windows.Forms.Label();
            this.txtHold = new DortaRex.GalsaNex.Controls.Simple.NumericTextBox();
            this.lblDays = new System.Windows.Forms.Label();
            this.flpStarting = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStarting = new System.Windows.Forms.Label();
            this.dpStarting = new System.Windows.Forms.DateTimePicker();
            this.lblEvery = new System.Windows.Forms.Label();
            this.txtEveryMonths = new DortaRex.GalsaNex.Controls.Simple.NumericTextBox();
            this.ctlAdditionalScheduleSettings = new DortaRex.GalsaNex.Controls.Simple.AdditionalScheduleSettingsControl();
            this.contentPanel.SuspendLayout();
            this.pnlWeeks.SuspendLayout();
            this.pnlDays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.tlpGiveHold.SuspendLayout();
            this.flpGiveHold.SuspendLayout();
            this.flpStarting.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.ctlAdditionalScheduleSettings);
            this.contentPanel.Controls.Add(this.txtEveryMonths);
            this.contentPanel.Controls.Add(this.lblEvery);
            this.contentPanel.Controls.Add(this.tlpGiveHold);
            this.contentPanel.Controls.Add(this.optGiveHold);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.dpDayOfYear);
            this.contentPanel.Controls.Add(this._lblEachMo);
            this.contentPanel.Controls.Add(this.pnlDays);
            this.contentPanel.Controls.Add(this.pnlWeeks);
            this.contentPanel.Controls.Add(this.optOddDays);
            this.contentPanel.Controls.Add(this.optEvenDays);
            this.contentPanel.Controls.Add(this.optYearly);
            this.contentPanel.Controls.Add(this.optDayInMonth);
            this.contentPanel.Size = new System.Drawing.Size(712, 395);
            // 
            // optDayInMonth
            // 
            this.optDayInMonth.AutoSize = true;
            this.optDayInMonth.Checked = true;
            this.optDayInMonth.Location = new System.Drawing.Point(24, 23);
            this.optDayInMonth.Name = "optDayInMonth";
            this.optDayInMonth.Size = new System.Drawing.Size(60, 17);
            this.optDayInMonth.TabIndex = 0;
            this.optDayInMonth.TabStop = true;
            this.optDayInMonth.Text = "On the ";
            this.optDayInMonth.UseVisualStyleBackColor = true;
            this.optDayInMonth.CheckedChanged += new System.EventHandler(this.optDayInMonth_CheckedChanged);
            // 
            // pnlWeeks
            // 
            this.pnlWeeks.Controls.Add(this.optFourth);
            this.pnlWeeks.Controls.Add(this.optThird);
            this.pnlWeeks.Controls.Add(this.optSecond);
            this.pnlWeeks.Controls.Add(this.optFirst);
            this.pnlWeeks.Location = new System.Drawing.Point(89, 24);
            this.pnlWeeks.Name = "pnlWeeks";
            this.pnlWeeks.Size = new System.Drawing.Size(57, 105);
            this.pnlWeeks.TabIndex = 1;
            // 
            // optFourth
            // 
            this.optFourth.AutoSize = true;
            this.optFourth.Location = new System.Drawing.Point(3, 72);
            this.optFourth.Name = "optFourth";
            this.optFourth.Size = new System.Drawing.Size(40, 17);
            this.optFourth.TabIndex = 3;
            this.optFourth.Text = "4th";
            this.optFourth.UseVisualStyleBackColor = true;
            // 
            // optThird
            // 
            this.optThird.AutoSize = true;
            this.optThird.Location = new System.Drawing.Point(3, 49);
            this.optThird.Name = "optThird";
            this.optThird.Size = new System.Drawing.Size(40, 17);
            this.optThird.TabIndex = 2;
            this.optThird.Text = "3rd";
            this.optThird.UseVisualStyleBackColor = true;
            // 
            // optSecond
            // 
            this.optSecond.AutoSize = true;
            this.optSecond.Location = new System.Drawing.Point(3, 26);
            this.optSecond.Name = "optSecond";
            this.optSecond.Size = new System.Drawing.Size(43, 17);
            this.optSecond.TabIndex = 1;
            this.optSecond.Text = "2nd";
            this.optSecond.UseVisualStyleBackColor = true;
            // 
            // optFirst
            // 
            this.optFirst.AutoSize = true;
            this.optFirst.Checked = true;
            this.optFirst.Location = new System.Drawing.Point(3, 3);
            this.optFirst.Name = "optFirst";
            this.optFirst.Size = new System.Drawing.Size(39, 17);
            this.optFirst.TabIndex = 0;
            this.optFirst.TabStop = true;
            this.optFirst.Text = "1st";
            this.optFirst.UseVisualStyleBackColor = true;
            // 
            // pnlDays
            // 
            this.pnlDays.Controls.Add(this.optDay7);
            this.pnlDays.Controls.Add(this.optDay6);
            this.pnlDays.Controls.Add(this.optDay4);
            this.pnlDays.Controls.Add(this.optDay5);
            this.pnlDays.Controls.Add(this.optDay3);
            this.pnlDays.Controls.Add(this.optDay2);
            this.pnlDays.Controls.Add(this.optDay1);
            this.pnlDays.Location = new System.Drawing.Point(152, 23);
            this.pnlDays.Name = "pnlDays";
            this.pnlDays.Size = new System.Drawing.Size(96, 138);
            this.pnlDays.TabIndex = 2;
            // 
            // optDay7
            // 
            this.optDay7.AutoSize = true;
            this.optDay7.Location = new System.Drawing.Point(4, 117);
            this.optDay7.Name = "optDay7";
            this.optDay7.Size = new System.Drawing.Size(67, 17);
            this.optDay7.TabIndex = 6;
            this.optDay7.Text = "Saturday";
            this.optDay7.UseVisualStyleBackColor = true;
            // 
            // optDay6
            // 
            this.optDay6.AutoSize = true;
            this.optDay6.Location = new System.Drawing.Point(4, 98);
            this.optDay6.Name = "optDay6";
            this.optDay6.Size = new System.Drawing.Size(53, 17);
            this.optDay6.TabIndex = 5;
            this.optDay6.Text = "Friday";
            this.optDay6.UseVisualStyleBackColor = true;
            // 
            // optDay4
            // 
            this.optDay4.AutoSize = true;
            this.optDay4.Location = new System.Drawing.Point(4, 60);
            this.optDay4.Name = "optDay4";
            this.optDay4.Size = new System.Drawing.Size(82, 17);
            this.optDay4.TabIndex = 3;
            this.optDay4.Text = "Wednesday";
            this.optDay4.UseVisualStyleBackColor = true;
            // 
            // optDay5
            // 
            this.optDay5.AutoSize = true;
            this.optDay5.Location = new System.Drawing.Point(4, 79);
            this.optDay5.Name = "optDay5";
            this.optDay5.Size = new System.Drawing.Size(69, 17);
            this.optDay5.TabIndex = 4;
            this.optDay5.Text = "Thursday";
            this.optDay5.UseVisualStyleBackColor = true;
            // 
            // optDay3
            // 
            this.optDay3.AutoSize = true;
            this.optDay3.Location = new System.Drawing.Point(4, 41);
            this.optDay3.Name = "optDay3";
            this.optDay3.Size = new System.Drawing.Size(66, 17);
            this.optDay3.TabIndex = 2;
            this.optDay3.Text = "Tuesday";
            this.optDay3.UseVisualStyleBackColor = true;
            // 
            // optDay2
            // 
            this.optDay2.AutoSize = true;
            this.optDay2.Location = new System.Drawing.Point(4, 22);
            this.optDay2.Name = "optDay2";
            this.optDay2.Size = new System.Drawing.Size(63, 17);
            this.optDay2.TabIndex = 1;
            this.optDay2.Text = "Monday";
            this.optDay2.UseVisualStyleBackColor = true;
            // 
            // optDay1
            // 
            this.optDay1.AutoSize = true;
            this.optDay1.Checked = true;
            this.optDay1.Location = new System.Drawing.Point(4, 3);
            this.optDay1.Name = "optDay1";
            this.optDay1.Size = new System.Drawing.Size(61, 17);
            this.optDay1.TabIndex = 0;
            this.optDay1.TabStop = true;
            this.optDay1.Text = "Sunday";
            this.optDay1.UseVisualStyleBackColor = true;
            // 
            // _lblEachMo
            // 
            this._lblEachMo.AutoSize = true;
            this._lblEachMo.Location = new System.Drawing.Point(338, 23);
            this._lblEachMo.Name = "_lblEachMo";
            this._lblEachMo.Size = new System.Drawing.Size(41, 13);
            this._lblEachMo.TabIndex = 3;
            this._lblEachMo.Text = "months";
            // 
            // optYearly
            // 
            this.optYearly.AutoSize = true;
            this.optYearly.Location = new System.Drawing.Point(24, 175);
            this.optYearly.Name = "optYearly";
            this.optYearly.Size = new System.Drawing.Size(72, 17);
            this.optYearly.TabIndex = 3;
            this.optYearly.Text = "Yearly on ";
            this.optYearly.UseVisualStyleBackColor = true;
            this.optYearly.CheckedChanged += new System.EventHandler(this.optYearly_CheckedChanged);
            // 
            // dpDayOfYear
            // 
            this.dpDayOfYear.CustomFormat = "d-MMM";
            this.dpDayOfYear.Enabled = false;
            this.dpDayOfYear.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpDayOfYear.Location = new System.Drawing.Point(96, 176);
            this.dpDayOfYear.Name = "dpDayOfYear";
            this.dpDayOfYear.Size = new System.Drawing.Size(76, 20);
            this.dpDayOfYear.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(549, 351);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(630, 351);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            // 
            // optEvenDays
            // 
            this.optEvenDays.AutoSize = true;
            this.optEvenDays.Location = new System.Drawing.Point(24, 206);
            this.optEvenDays.Name = "optEvenDays";
            this.optEvenDays.Size = new System.Drawing.Size(129, 17);
            this.optEvenDays.TabIndex = 3;
            this.optEvenDays.Text = "Even-Numbered Days";
            this.optEvenDays.UseVisualStyleBackColor = true;
            // 
            // optOddDays
            // 
            this.optOddDays.AutoSize = true;
            this.optOddDays.Location = new System.Drawing.Point(24, 233);
            this.optOddDays.Name = "optOddDays";
            this.optOddDays.Size = new System.Drawing.Size(124, 17);
            this.optOddDays.TabIndex = 3;
            this.optOddDays.Text = "Odd-Numbered Days";
            this.optOddDays.UseVisualStyleBackColor = true;
            // 
            // optGiveHold
            // 
            this.optGiveHold.AutoSize = true;
            this.optGiveHold.Location = new System.Drawing.Point(24, 256);
            this.optGiveHold.Name = "optGiveHold";
            this.optGiveHold.Size = new System.Drawing.Size(106, 17);
            this.optGiveHold.TabIndex = 12;
            this.optGiveHold.Text = "Give-Hold-Give...";
            this.optGiveHold.UseVisualStyleBackColor = true;
            this.optGiveHold.CheckedChanged += new System.EventHandler(this.optGiveHold_CheckedChanged);
            // 
            // tlpGiveHold
            // 
            this.tlpGiveHold.ColumnCount = 1;
            this.tlpGiveHold.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpGiveHold.Controls.Add(this.flpGiveHold, 0, 0);
            this.tlpGiveHold.Controls.Add(this.flpStarting, 0, 1);
            this.tlpGiveHold.Enabled = false;
            this.tlpGiveHold.Location = new System.Drawing.Point(43, 280);
            this.tlpGiveHold.Margin = new System.Windows.Forms.Padding(0);
            this.tlpGiveHold.Name = "tlpGiveHold";
            this.tlpGiveHold.RowCount = 2;
            this.tlpGiveHold.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpGiveHold.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpGiveHold.Size = new System.Drawing.Size(242, 56);
            this.tlpGiveHold.TabIndex = 13;
            // 
            // flpGiveHold
            // 
            this.flpGiveHold.Controls.Add(this.lblGive);
            this.flpGiveHold.Controls.Add(this.txtGive);
            this.flpGiveHold.Controls.Add(this.lblHold);
            this.flpGiveHold.Controls.Add(this.txtHold);
            this.flpGiveHold.Controls.Add(this.lblDays);
            this.flpGiveHold.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpGiveHold.Location = new System.Drawing.Point(0, 0);
            this.flpGiveHold.Margin = new System.Windows.Forms.Padding(0);
            this.flpGiveHold.Name = "flpGiveHold";
            this.flpGiveHold.Size = new System.Drawing.Size(242, 28);
            this.flpGiveHold.TabIndex = 0;
            // 
            // lblGive
            // 
            this.lblGive.AutoSize = true;
            this.lblGive.Location = new System.Drawing.Point(3, 6);
            this.lblGive.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblGive.Name = "lblGive";
            this.lblGive.Size = new System.Drawing.Size(29, 13);
            this.lblGive.TabIndex = 0;
            this.lblGive.Text = "Give";
            // 
            // txtGive
            // 
            this.txtGive.Location = new System.Drawing.Point(38, 3);
            this.txtGive.Name = "txtGive";
            this.txtGive.Size = new System.Drawing.Size(33, 20);
            this.txtGive.TabIndex = 1;
            this.txtGive.Text = "1";
            this.txtGive.Value = 1;
            // 
            // lblHold
            // 
            this.lblHold.AutoSize = true;
            this.lblHold.Location = new System.Drawing.Point(77, 6);
            this.lblHold.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblHold.Name = "lblHold";
            this.lblHold.Size = new System.Drawing.Size(76, 13);
            this.lblHold.TabIndex = 3;
            this.lblHold.Text = "days then hold";
            // 
            // txtHold
            // 
            this.txtHold.Location = new System.Drawing.Point(159, 3);
            this.txtHold.Name = "txtHold";
            this.txtHold.Size = new System.Drawing.Size(33, 20);
            this.txtHold.TabIndex = 2;
            this.txtHold.Text = "1";
            this.txtHold.Value = 1;
            // 
            // lblDays
            // 
            this.lblDays.AutoSize = true;
            this.lblDays.Location = new System.Drawing.Point(198, 6);
            this.lblDays.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(29, 13);
            this.lblDays.TabIndex = 4;
            this.lblDays.Text = "days";
            // 
            // flpStarting
            // 
            this.flpStarting.Controls.Add(this.lblStarting);
            this.flpStarting.Controls.Add(this.dpStarting);
            this.flpStarting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpStarting.Location = new System.Drawing.Point(0, 28);
            this.flpStarting.Margin = new System.Windows.Forms.Padding(0);
            this.flpStarting.Name = "flpStarting";
            this.flpStarting.Size = new System.Drawing.Size(242, 28);
            this.flpStarting.TabIndex = 1;
            // 
            // lblStarting
            // 
            this.lblStarting.AutoSize = true;
            this.lblStarting.Location = new System.Drawing.Point(3, 6);
            this.lblStarting.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblStarting.Name = "lblStarting";
            this.lblStarting.Size = new System.Drawing.Size(43, 13);
            this.lblStarting.TabIndex = 0;
            this.lblStarting.Text = "Starting";
            // 
            // dpStarting
            // 
            this.dpStarting.CustomFormat = "d-MMM-yyyy";
            this.dpStarting.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpStarting.Location = new System.Drawing.Point(52, 3);
            this.dpStarting.Name = "dpStarting";
            this.dpStarting.Size = new System.Drawing.Size(101, 20);
            this.dpStarting.TabIndex = 5;
            // 
            // lblEvery
            // 
            this.lblEvery.AutoSize = true;
            this.lblEvery.Location = new System.Drawing.Point(257, 23);
            this.lblEvery.Name = "lblEvery";
            this.lblEvery.Size = new System.Drawing.Size(34, 13);
            this.lblEvery.TabIndex = 14;
            this.lblEvery.Text = "Every";
            // 
            // txtEveryMonths
            // 
            this.txtEveryMonths.Location = new System.Drawing.Point(297, 20);
            this.txtEveryMonths.Name = "txtEveryMonths";
            this.txtEveryMonths.Size = new System.Drawing.Size(33, 20);
            this.txtEveryMonths.TabIndex = 15;
            this.txtEveryMonths.Text = "1";
            this.txtEveryMonths.Value = 1;
            // 
            // ctlAdditionalScheduleSettings
            // 
            this.ctlAdditionalScheduleSettings.Location = new System.Drawing.Point(406, 6);
            this.ctlAdditionalScheduleSettings.Name = "ctlAdditionalScheduleSettings";
            this.ctlAdditionalScheduleSettings.Size = new System.Drawing.Size(297, 172);
            this.ctlAdditionalScheduleSettings.TabIndex = 16;
            // 
            // AdvancedScheduleEdit
            // 
            this.Caption = "Edit Advanced Schedule";
            this.ClientSize = new System.Drawing.Size(724, 451);
            this.Name = "AdvancedScheduleEdit";
            this.Text = "Edit Advanced Schedule";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.pnlWeeks.ResumeLayout(false);
            this.pnlWeeks.PerformLayout();
            this.pnlDays.ResumeLayout(false);
            this.pnlDays.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.tlpGiveHold.ResumeLayout(false);
            this.flpGiveHold.ResumeLayout(false);
            this.flpGiveHold.PerformLayout();
            this.flpStarting.ResumeLayout(false);
            this.flpStarting.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.RadioButton[] weekNoList;
        private System.Windows.Forms.RadioButton[] daysList;

        private System.Windows.Forms.Panel pnlWeeks;
        private System.Windows.Forms.RadioButton optFourth;
        private System.Windows.Forms.RadioButton optThird;
        private System.Windows.Forms.RadioButton optSecond;
        private System.Windows.Forms.RadioButton optFirst;
        private System.Windows.Forms.RadioButton optDayInMonth;
        private System.Windows.Forms.Label _lblEachMo;
        private System.Windows.Forms.Panel pnlDays;
        private System.Windows.Forms.RadioButton optDay7;
        private System.Windows.Forms.RadioButton optDay6;
        private System.Windows.Forms.RadioButton optDay4;
        private System.Windows.Forms.RadioButton optDay5;
        private System.Windows.Forms.RadioButton optDay3;
        private System.Windows.Forms.RadioButton optDay2;
        private System.Windows.Forms.RadioButton optDay1;
        private System.Windows.Forms.RadioButton optYearly;
        private System.Windows.Forms.DateTimePicker dpDayOfYear;
        protected Telerik.WinControls.UI.RadButton btnOK;
        protected Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.RadioButton optOddDays;
        private System.Windows.Forms.RadioButton optEvenDays;
        private System.Windows.Forms.TableLayoutPanel tlpGiveHold;
        private System.Windows.Forms.FlowLayoutPanel flpGiveHold;
        private System.Windows.Forms.Label lblGive;
        private DortaRex.GalsaNex.Controls.Simple.NumericTextBox txtGive;
        private System.Windows.Forms.Label lblHold;
        private DortaRex.GalsaNex.Controls.Simple.NumericTextBox txtHold;
        private System.Windows.Forms.Label lblDays;
        private System.Windows.Forms.FlowLayoutPanel flpStarting;
        private System.Windows.Forms.Label lblStarting;
        private System.Windows.Forms.DateTimePicker dpStarting;
        private System.Windows.Forms.RadioButton optGiveHold;
        private DortaRex.GalsaNex.Controls.Simple.NumericTextBox txtEveryMonths;
        private System.Windows.Forms.Label lblEvery;
        private DortaRex.GalsaNex.Controls.Simple.AdditionalScheduleSettingsControl ctlAdditionalScheduleSettings;
    }
}
