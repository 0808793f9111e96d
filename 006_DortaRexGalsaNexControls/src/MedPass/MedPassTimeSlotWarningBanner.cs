using System;
using System.Windows.Forms;

using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.MedPass
{
	public partial class MedPassTimeSlotWarningBanner : UserControl
	{
		private MedPassTimeSlot timeSlot;

		public MedPassTimeSlotWarningBanner()
		{
			InitializeComponent();
		}

		public string Text
		{
			get { return pnlMain.Text; }
			set { pnlMain.Text = value; }
		}

		public MedPassTimeSlot TimeSlot
		{
			get { return timeSlot; }
			set
			{
				timeSlot = value;
				if(timeSlot != null)
				{
					var now = DateTime.Now;
					var isOvernight = timeSlot.IsSpanningMidnightSlot;
					// Each verb's tense comes from the pass date and from comparing now with today's start or end time.
					// "tomorrow" appears only for a slot spanning midnight whose pass date is
					// today.
					Text = "You are currently on the Pass that "
							 + (((timeSlot.PassDate == DateTime.Today) && (now < timeSlot.TodayStartTime)) ? "begins" : "began")
							 + ((timeSlot.PassDate == DateTime.Today) ? " today" : " yesterday")
							 + $" at {timeSlot.StartTime:t} and "
							 + (((isOvernight && (timeSlot.PassDate == DateTime.Today)) || (now < timeSlot.TodayEndTime)) ? "ends" : "ended")
							 + ((isOvernight && (timeSlot.PassDate == DateTime.Today)) ? " tomorrow" : " today")
							 + $" at {timeSlot.EndTime:t}.";
				}
				else
				{
					Text = string.Empty;
				}
			}
		}
	}
}
