/*
 * Joins a date picker and an hourly time dropdown into one DateTime Value. The constructor
 * replaces the designer's dropdown items with TimeOfDayValue entries. The Value getter adds the
 * selected slot's time to the picked date. The setter selects the slot whose window covers the
 * given time. Changes in either inner control raise ValueChanged and PropertyChanged("Value"),
 * except while _loading is set during programmatic updates.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Controls.Simple
{
	public partial class DateTimePicker : UserControl
	{
		private bool _loading;						// suppress valueChanged events during programmatic updates

		private string _allDayTimeValue = "00:00";

		public DateTimePicker()
		{
			InitializeComponent();
			cboTimeOfDay.Items.Clear();
			DateTime dt = new DateTime(1900, 1, 1, 0, 0, 0);
			// The loop stops when the day rolls over, giving 00:00 through 23:00, then 23:59:59:
			// 25 items, with midnight at index 0. Labels use the current culture's short time.
			while (dt.Day == 1)
			{
				cboTimeOfDay.Items.Add(new TimeOfDayValue(dt, dt.ToShortTimeString()));
				dt = dt.AddHours(1);
			}
			dt = new DateTime(1900, 1, 1, 23, 59, 59);
			cboTimeOfDay.Items.Add(new TimeOfDayValue(dt, dt.ToShortTimeString()));
			cboTimeOfDay.SelectedIndex = 0;
		}

		public string AllDayTimeOfDay
		{
			get { return _allDayTimeValue; }
			set
			{
				try
				{
					_loading = true;
					_allDayTimeValue = value;
				}
				finally
				{
					_loading = false;
				}

			}
		}

		public bool DatePartEnabled
		{
			get { return dtpDate.Enabled; }
			set { dtpDate.Enabled = value; }
		}

		private void DateTimePicker_Load(object sender, EventArgs e)
		{
		}


		[Bindable(true)]		// allow binding to this
		public DateTime Value
		{
			get
			{
				if (cboTimeOfDay.SelectedItem != null &&
					cboTimeOfDay.SelectedItem is TimeOfDayValue)
				{
					TimeOfDayValue timeValue = cboTimeOfDay.SelectedItem as
						TimeOfDayValue;
					return dtpDate.Value.Date + timeValue.TimeOfDay.TimeOfDay;
				}

				// Without a TimeOfDayValue selected, the picker's own value, including its time,
				// is returned.
				return dtpDate.Value;
			}
			set
			{
				try
				{
					_loading = true;
					dtpDate.Value = value.Date;
					// The first matching slot is chosen: 14:20 selects 14:00, 14:30 selects 15:00,
					// and 23:40 selects 23:59:59. The return still runs the finally block.
					foreach (TimeOfDayValue time in cboTimeOfDay.Items)
						if (time.ContainsTime(value))
						{
							cboTimeOfDay.SelectedItem = time;
							return;
						}
				}
				finally
				{
					_loading = false;
				}
			}
		}

		public new bool Enabled
		{
			get { return base.Enabled; }
			set
			{
				dtpDate.Enabled = value;
				cboTimeOfDay.Enabled = value;
				base.Enabled = value;
			}
		}

		public bool TimePartVisible
		{
			get { return cboTimeOfDay.Visible; }
			set { cboTimeOfDay.Visible = value; }
		}

		public bool DisplayBlankDate
		{
			// A blank date is shown as a custom format of a single space.
			get { return dtpDate.Format == DateTimePickerFormat.Custom && dtpDate.CustomFormat == " "; }
			set
			{
				if (value)
				{
					dtpDate.Format = DateTimePickerFormat.Custom;
					dtpDate.CustomFormat = " ";
				}
				else
				{
					dtpDate.Format = DateTimePickerFormat.Short;
				}
			}
		}

		private void cboTimeOfDay_SelectedIndexChanged(object sender, EventArgs e)
		{
			// PropertyChanged is raised only when ValueChanged also has a subscriber.
			if (!_loading && ValueChanged != null)
			{
				ValueChanged(this, new EventArgs());
				if (PropertyChanged != null)
					PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Value"));
			}
		}

		private void control_Validating(object sender, CancelEventArgs e)
		{
			// Re-raises an inner control's validation as this control's Validating event.
			if (!_loading)
				OnValidating(e);
		}

		private void control_Validated(object sender, EventArgs e)
		{
			if (!_loading)
				OnValidated(e);
		}

		private class TimeOfDayValue
		{
			public TimeOfDayValue(DateTime timeOfDay, string displayText)
			{
				TimeOfDay = timeOfDay;
				DisplayText = displayText;
			}

			public override string ToString()
			{
				return DisplayText;
			}

			public DateTime TimeOfDay { get; private set; }
			public string DisplayText { get; private set; }

			public bool ContainsTime(DateTime timeValue)
			{
				double timeDiff = timeValue.TimeOfDay.TotalMinutes;
				// The window is half-open, 30 minutes either side, so adjacent hourly slots never
				// both match.
				return timeDiff >= TimeOfDay.TimeOfDay.TotalMinutes - 30 &&
					   timeDiff < TimeOfDay.TimeOfDay.TotalMinutes + 30;
			}
		}

		public event EventHandler ValueChanged;
		public event PropertyChangedEventHandler PropertyChanged;


		private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
		{
			if (!_loading && ValueChanged != null)
			{
				ValueChanged(this, new EventArgs());
				if (PropertyChanged != null)
					PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Value"));
			}
		}

		private void DateTimePicker_EnabledChanged(object sender, EventArgs e)
		{
			// Keeps both inner controls in step with this control's Enabled state.
			cboTimeOfDay.Enabled = dtpDate.Enabled = Enabled;
		}
	}
}
