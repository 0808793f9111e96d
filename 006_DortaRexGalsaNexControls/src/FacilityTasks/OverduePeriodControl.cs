/*
 * Edits a time period stored in whole minutes, shown as an amount in a text box plus a unit chosen
 * from Minutes, Hours or Days. Setting OverdueMinutes picks the largest unit that divides the
 * value evenly and fills both controls while _isUpdating is set, so the two UI handlers ignore the
 * changes this causes. User edits work the other way: a unit change or a validated amount
 * recomputes _minutes as the amount times _currentFactor and raises OverdueMinutesChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;


namespace DortaRex.GalsaNex.Controls.FacilityTasks
{
    public class OverduePeriodControl : UserControl
    {
        private enum MeasureType { Minutes, Hours, Days };
        /// <summary>
        /// The period in minutes, which OverdueMinutes returns; the controls only display it.
        /// </summary>
        private int _minutes = 15;
        /// <summary>
        /// Minutes per displayed unit (1, 60 or 1440); the typed amount times this factor gives
        /// _minutes.
        /// </summary>
        private int _currentFactor = 1;
        /// <summary>
        /// True while code is changing the controls, so their event handlers do not treat those
        /// changes as user edits.
        /// </summary>
        private bool _isUpdating = false;

        private const int MINUTES_IN_DAY = 1440;
        private const int MINUTES_IN_HOUR = 60;

        public OverduePeriodControl()
        {
            InitializeComponent();
            // Gives the combo its own BindingContext so that the DataSource can take effect here
            // in the constructor, before the control has a parent to supply one.
            cbMeasureType.BindingContext = new System.Windows.Forms.BindingContext();
            // Setting DataSource can raise SelectedIndexChanged; the flag stops that handler from
            // parsing the still-empty text box and raising OverdueMinutesChanged.
            _isUpdating = true;
            cbMeasureType.DataSource = new MeasureType[] { MeasureType.Minutes, MeasureType.Hours, MeasureType.Days };
            _isUpdating = false;
        }

        public event EventHandler OverdueMinutesChanged;

        [Bindable(true)]
        public int OverdueMinutes
        {
            get
            {
                return _minutes;
            }
            set
            {
                try
                {
                    _isUpdating = true;
                    _minutes = value;
                    _currentFactor = 1;
                    // Zero divides evenly by every unit, so it keeps the unit already shown: with
                    // Hours selected, 0 is displayed as 0 Hours rather than switching the unit.
                    if (value == 0 && cbMeasureType.SelectedItem is MeasureType)
                    {
                        MeasureType shown = (MeasureType)cbMeasureType.SelectedItem;
                        if (shown == MeasureType.Hours)
                            _currentFactor = MINUTES_IN_HOUR;
                        else if (shown == MeasureType.Days)
                            _currentFactor = MINUTES_IN_DAY;
                    }

                    //default to minutes
                    if (value != 0)
                        cbMeasureType.SelectedItem = MeasureType.Minutes;

                    // Worked examples: 2880 becomes Days with text 2; 120 becomes Hours with text
                    // 2; 90 stays in Minutes with text 90. Negative values skip this step and are
                    // shown in Minutes.
                    int factor = value / MINUTES_IN_DAY;
                    if (value > 0)
                    {
                        if (factor * MINUTES_IN_DAY == value)
                        {
                            _currentFactor = MINUTES_IN_DAY;
                            cbMeasureType.SelectedItem = MeasureType.Days;
                        }
                        else
                        {
                            factor = value / MINUTES_IN_HOUR;
                            if (factor * MINUTES_IN_HOUR == value)
                            {
                                _currentFactor = MINUTES_IN_HOUR;
                                cbMeasureType.SelectedItem = MeasureType.Hours;
                            }
                        }
                    }

                    txtAmount.Text = (value / _currentFactor).ToString();
                }
                finally
                {
                    _isUpdating = false;
                }
            }
        }

        private void RaiseChangeEvent()
        {
            if (OverdueMinutesChanged != null)
                OverdueMinutesChanged(this, new EventArgs());
        }

        /// <summary>
        /// When the user changes the unit, the typed amount is kept and reinterpreted; for example,
        /// 2 switched to Days gives 2880 minutes. Text that is not an integer is first reset to 1.
        /// </summary>
        private void cbMeasureType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isUpdating)
                return;


            int amount;
            if (!int.TryParse(txtAmount.Text, out amount))
            {
                amount = 1;
                txtAmount.Text = "1";
            }

            _currentFactor = 1;
            MeasureType type = (MeasureType)cbMeasureType.SelectedItem;

            if (type == MeasureType.Hours)
                _currentFactor = MINUTES_IN_HOUR;
            else if (type == MeasureType.Days)
                _currentFactor = MINUTES_IN_DAY;

            _minutes = _currentFactor * amount;
            RaiseChangeEvent();
        }

        private void txtAmount_Validating(object sender, CancelEventArgs e)
        {
            if (!_isUpdating)
            {
                int amount;
                // Negative or non-integer text is rejected with a warning, and the text is
                // restored from the stored minutes; Cancel is not set, so focus still moves on.
                // Valid text, such as 3 with Hours, stores 180 and raises the change event.
                if (!int.TryParse(txtAmount.Text, out amount) || amount < 0)
                {
                    MessageBoxOK.ShowMessageBox("Invalid Value", "Invalid value.  Value must be a valid whole number.", this.ParentForm, MessageBoxIcon.Warning);
                    txtAmount.Text = (_minutes / _currentFactor).ToString();
                }
                else
                {
                    _minutes = amount * _currentFactor;
                    RaiseChangeEvent();
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlBaseLayout = new System.Windows.Forms.TableLayoutPanel();
            this.txtAmount = new System.Windows.Forms.TextBox();
            this.cbMeasureType = new System.Windows.Forms.ComboBox();
            this.tlBaseLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlBaseLayout
            // 
            this.tlBaseLayout.ColumnCount = 2;
            this.tlBaseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlBaseLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlBaseLayout.Controls.Add(this.txtAmount, 0, 0);
            this.tlBaseLayout.Controls.Add(this.cbMeasureType, 1, 0);
            this.tlBaseLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlBaseLayout.Location = new System.Drawing.Point(0, 0);
            this.tlBaseLayout.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.tlBaseLayout.Name = "tlBaseLayout";
            this.tlBaseLayout.RowCount = 1;
            this.tlBaseLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlBaseLayout.Size = new System.Drawing.Size(324, 29);
            this.tlBaseLayout.TabIndex = 0;
            // 
            // txtAmount
            // 
            this.txtAmount.Location = new System.Drawing.Point(0, 3);
            this.txtAmount.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(54, 20);
            this.txtAmount.TabIndex = 0;
            this.txtAmount.Validating += new System.ComponentModel.CancelEventHandler(this.txtAmount_Validating);
            // 
            // cbMeasureType
            // 
            this.cbMeasureType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMeasureType.FormattingEnabled = true;
            this.cbMeasureType.Items.AddRange(new object[] {
            "Minutes",
            "Hours",
            "Days"});
            this.cbMeasureType.Location = new System.Drawing.Point(60, 3);
            this.cbMeasureType.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.cbMeasureType.Name = "cbMeasureType";
            this.cbMeasureType.Size = new System.Drawing.Size(85, 21);
            this.cbMeasureType.TabIndex = 1;
            this.cbMeasureType.SelectedIndexChanged += new System.EventHandler(this.cbMeasureType_SelectedIndexChanged);
            // 
            // OverduePeriodControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlBaseLayout);
            this.Name = "OverduePeriodControl";
            this.Size = new System.Drawing.Size(324, 29);
            this.tlBaseLayout.ResumeLayout(false);
            this.tlBaseLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlBaseLayout;
        private System.Windows.Forms.TextBox txtAmount;
        private System.Windows.Forms.ComboBox cbMeasureType;
    }
}
