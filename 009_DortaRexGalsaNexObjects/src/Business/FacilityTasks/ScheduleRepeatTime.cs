/*
 * Describes when a facility task repeats: once at a time of day, every N hours between a start and
 * an end time, or at a list of specific times. Once, RepeatFrom and RepeatTo all read and write
 * the same SpecificTimes list. Once and RepeatFrom use index 0 and RepeatTo uses index 1, so which
 * meaning an entry has depends on RepeatType. ToString writes a compact text form that
 * CreateFromString parses back, and MinutesSuspensionBetweenExcecution turns the schedule into
 * gaps in minutes. RegisterState carries the type, the hour step and the time list through mobile
 * serialization.
 */
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System;
using System.Collections.Generic;
using System.Text;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Objects.Business.FacilityTasks
{
	/// <summary>
	/// Reference: http://www.medical-abbreviations.com/lists/frequencyintervalsregimens.html
	/// </summary>
	[Serializable()] 
	public class ScheduleRepeatTime : MobileObject
	{
		private RepeatType _repeatType;

		public RepeatType RepeatType
		{
			get { return _repeatType; }
			set { _repeatType = value; }
		}

		/// <summary>
		/// The one store behind every time property; the formatting and interval code use only the
		/// time of day of each entry.
		/// </summary>
		private MobileList<DateTime> _specificTimes = new MobileList<DateTime>();

		public List<DateTime> SpecificTimes
		{
			get { return _specificTimes; }
			set { _specificTimes = new MobileList<DateTime>(value); }
		}

		/// <summary>
		///  Used for RepeatType.Once
		/// </summary>
		/// <value>The once.</value>
		public DateTime Once
		{
			get 
			{ 
				// With no stored time the getter returns today at 10:00 without storing it, so
				// reading never changes the list; RepeatFrom does the same with 08:00 and RepeatTo
				// with 20:00.
				if (_specificTimes.Count>0)
					return _specificTimes[0];
				else
					return DateTime.Today.AddHours(10);
			}
			set 
			{ 
				if (_specificTimes.Count==0)
					_specificTimes.Add(value);
				else
					_specificTimes[0] = value;
				}
		}

		/// <summary>
		/// Use for RepeatType.EveryNHours
		/// </summary>
		/// <value>The repeat from.</value>
		public DateTime RepeatFrom
		{
			get 
			{
				if (_specificTimes.Count>0)
					return _specificTimes[0];
				else
					return DateTime.Today.AddHours(08);
			}
			set 
			{ 
				if (_specificTimes.Count==0)
					_specificTimes.Add(value);
				else
					_specificTimes[0] = value;
			}
		}


		/// <summary>
		/// Use for RepeatType.EveryNHours
		/// </summary>
		/// <value>The repeat to.</value>
		public DateTime RepeatTo
		{
			get 
			{
				if (_specificTimes.Count>1)
					return _specificTimes[1];
				else
					return DateTime.Today.AddHours(20);
			}
			set 
			{ 
				// With an empty list the value is added twice, so both entries equal it and
				// RepeatFrom also reads this value until it is set; with one entry the value
				// simply becomes the second entry.
				if (_specificTimes.Count>=2)
					_specificTimes[1] = value;
				else
				{
					_specificTimes.Add(value);
					if (_specificTimes.Count<2)
						_specificTimes.Add(value);
				}
			}
		}

		/// <summary>
		/// Starts at 1 so a new instance steps hourly.
		/// </summary>
		private int _everyNHours = 1;

		/// <summary>
		/// Use for RepeatType.EveryNHours
		/// </summary>
		/// <value>the number of Hours.</value>
		public int EveryNHours
		{
			get { return _everyNHours; }
			set { _everyNHours = value; }
		}

		/// <value>The long details.</value>
		public string LongDetails
		{
			get
			{
				string ret = "";

				// Any RepeatType not handled below returns the empty string.
				switch (_repeatType)
				{
					case RepeatType.Once:
						ret = "Once at " + Once.ToString("HH:mm") + "";
						break;
					case RepeatType.EveryNHours:
						ret = string.Format("Every {0} hour(s)", _everyNHours);
						break;
					case RepeatType.AtSpecificTime:
						ret = "At specifi time(s)";
						// Only the first specific time is shown, and ", ..." is appended when
						// there are more.
						if (this._specificTimes.Count > 0)
						{
							ret = ret + this._specificTimes[0].ToString("HH:mm");
							if (this._specificTimes.Count > 1)
								ret += ", ...";
						}
						break;
				}
				return ret;
			}
		}

		/// <summary>
		/// from system.datetime 00:00 --> 23:59 
		/// </summary>
		/// <value>The minutes suspension between excecution.</value>
		public List<int> MinutesSuspensionBetweenExcecution
		{
			get
			{
				switch (_repeatType)
				{
					case RepeatType.Once:
						return new List<int>{1440};
					case RepeatType.EveryNHours:
						// The minute difference is cast to int before dividing, so whole hours
						// round toward zero: 08:00 to 20:00 gives 720 / 60 = 12. With a positive
						// step larger than that span, or an end before the start, there is one run
						// per day and the gap is the full 1440 minutes.
						int totalHours = (int)(RepeatTo.TimeOfDay.TotalMinutes-RepeatFrom.TimeOfDay.TotalMinutes)/60;
						if (_everyNHours>totalHours)
							return new List<int>{1440};//even though user enter every 24 hours, there is actually only one time that the log is created for that duty. 
						DateTime startTime = DateTime.Today.Add(RepeatFrom.TimeOfDay);
						DateTime endTime = DateTime.Today.Add(RepeatTo.TimeOfDay);
						
						// The first entry starts as the start minute of the day; one gap of N*60
						// minutes is then added for each further run that still falls at or before
						// the end time.
						List<int> ret = new List<int>();
						ret.Add((int)(startTime.TimeOfDay.TotalMinutes));
						startTime = startTime.AddHours(_everyNHours);

						while (startTime <= endTime)
						{
							ret.Add(_everyNHours*60);
							startTime = startTime.AddHours(_everyNHours);
						}


						// After the loop startTime is one step past the last run, so stepping back
						// gives the last run, and the first entry becomes the overnight gap from
						// that run to the next day's first run. For 08:00 to 20:00 every 4 hours
						// the list is [480, 240, 240, 240] and the last run is 20:00 (1200), so
						// ret[0] = 1440 + 480 - 1200 = 720 and the list sums to 1440.
						ret[0] = ((1440 + ret[0]) - (int)startTime.AddHours(-_everyNHours).TimeOfDay.TotalMinutes);//update first item


						return ret;
					case RepeatType.AtSpecificTime:
					default:
						return new List<int>();
				}
			}
		}

		
		/// <summary>
		/// Used for display
		/// </summary>
		/// <returns>A <see cref="System.String" /> that represents this instance.</returns>
		public override string ToString()
		{
			string ret = "";

			switch (_repeatType)
			{
				case RepeatType.Once:
					ret = Once.ToString("HH:mm");
					break;
				case RepeatType.EveryNHours:
					// Produces text such as Q4H:08:00-20:00, the form CreateFromString reads back.
					ret = string.Format("Q{0}H:{1}-{2}", _everyNHours, RepeatFrom.ToString("HH:mm"), RepeatTo.ToString("HH:mm"));
					break;
				case RepeatType.AtSpecificTime:
					if (SpecificTimes.Count > 0)
					{
						StringBuilder builder = new StringBuilder(SpecificTimes[0].ToString("HH:mm"));
						for (int i = 1; i < SpecificTimes.Count; i++)
							builder.Append("," + SpecificTimes[i].ToString("HH:mm"));
						ret = builder.ToString();
					}
					break;
			}

			return ret;
		}


		/// <summary>
		/// Empty or whitespace input returns a default instance with no times. Other input is
		/// trimmed and uppercased. A leading Q selects EveryNHours; otherwise the input is read as
		/// comma-separated times, giving Once for one time and AtSpecificTime for several.
		/// </summary>
		public static ScheduleRepeatTime CreateFromString(string repeatTime)
		{
			ScheduleRepeatTime r = new ScheduleRepeatTime();
			if (string.IsNullOrWhiteSpace(repeatTime))
				return r;


			repeatTime = repeatTime.Trim().ToUpper();
			r.RepeatType = RepeatType.Once;
			if (repeatTime.StartsWith("Q"))
			{
				r.RepeatType = RepeatType.EveryNHours;


				int index = repeatTime.IndexOf("H");

				if (index < 0)
					throw new Exception(string.Format("Wrong format for RepeatTimes. Couldn't find special character : {0}", repeatTime));


				// The hour step is the text between Q and the first H, for example 4 from
				// Q4H:08:00-20:00. A missing H or a step that is not a number throws.
				string strEveryNHours = repeatTime.Substring(1, index - 1);

				int outInt;
				if (!int.TryParse(strEveryNHours, out outInt))
					throw new Exception(string.Format("Wrong format for RepeatTimes. Couldn't convert \"{0}\" to number in : {1}", strEveryNHours, repeatTime));


				r.EveryNHours = outInt;

				// Skipping two characters past H drops "H:", which leaves 08:00-20:00; its parts
				// become RepeatFrom and RepeatTo in that order. Each part must match HH:mm exactly
				// or ParseExact throws FormatException, and each parsed value carries the current
				// date.
				strEveryNHours = repeatTime.Substring(index + 2);
				var parts = strEveryNHours.Split('-');
				foreach (var p in parts)
				{
					var d = DateTime.ParseExact(p, "HH:mm", null);
					r.SpecificTimes.Add(d);
				}


			}
			else
			{
				var parts = repeatTime.Split(',');
				foreach (var p in parts)
				{
					var d = DateTime.ParseExact(p, "HH:mm", null);
					r.SpecificTimes.Add(d);
				}
				if (r.SpecificTimes.Count > 1)
					r.RepeatType = RepeatType.AtSpecificTime;

				// Sorting happens only in this branch, so the first entry is the earliest time;
				// EveryNHours times keep their text order.
				r.SpecificTimes.Sort();
			}
			return r;
		}

  
		#region "Implement simple serialization"

	
		/// <summary>
		/// Registers the base state first, then passes each field by ref under a key equal to its
		/// name together with getState.
		/// </summary>
		protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_repeatType", ref _repeatType, getState);
			GetOrSet(info, "_everyNHours", ref _everyNHours, getState); 
			GetOrSet(info, "_specificTimes", ref _specificTimes, getState);
		}

		#endregion

	}
}
