/*
 * Holds one dosing schedule in an XML node and caches nothing, so each property reads or writes a
 * child element on every access. Frequency is spread over several independent fields: a Daily flag
 * with optional TimesOfDay, an every-N-days interval, a PRN flag, a seven-character day-of-week
 * mask, and pipe-separated days of the month. GetDetails checks these in a fixed order and
 * summarises only the first one that applies. Both constructors switch validation off, and
 * OnValidate is overridden to do nothing.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects;
using System.Xml;
using DortaRex.GalsaNex.Objects.Utils;

namespace GalsaNex.Pharmacy.DataInterface.Data
{
	public class HOASchedule : DataItemBase
    {
		/// <summary>
		/// Element that holds the schedule's code; the two-argument constructor replaces it so a
		/// list can key items on its own child element name.
		/// </summary>
		string _codeElementName = "Code";
		public HOASchedule(XmlNode node, string codeElementName)
			: base(node, codeElementName) 
		{
			_codeElementName = codeElementName;
			_validationDisabled = true;
		}

		public HOASchedule(XmlNode node)
			: base(node, "Code") 
		{ 
			_validationDisabled = true;
		}

		public override string ToString()
		{
			return Code;
		}


		#region "Data Accessors"

		public string Code 
		{ 
			get 
			{
				return GetPropertyString(_codeElementName, "");
			} 
			set 
			{
				SetProperty(_codeElementName, value);
			} 
		}

		public bool Daily 
		{
			get 
			{ 
				return GetPropertyBool("Daily", false);
			} 
			set 
			{
				SetPropertyBool("Daily", value, false);
			}
		}

		public bool PRN 
		{
			get 
			{ 
				return GetPropertyBool("PRN", false);
			} 
			set 
			{
				SetPropertyBool("PRN", value, false);
			}
		}

		/// <summary>
		/// Stored as a pipe-joined list, e.g. days 1 and 15 are written as "1|15" and read back as
		/// {1, 15}.
		/// </summary>
		public int[] DaysOfMonth
		{
			get 
			{ 
				string s = GetPropertyString("DaysOfMonth", "");

				List<int> buffer = new List<int>();

				// Splitting an empty string gives one empty piece, which is skipped, so a missing
				// element reads as an empty array; a non-numeric piece makes int.Parse throw.
				foreach (string dayNbr in s.Split('|'))
				{
					if (!string.IsNullOrEmpty(dayNbr.Trim()))
					{
						buffer.Add( int.Parse(dayNbr) );
					}
				}
				
				return buffer.ToArray();
			} 
			set 
			{
				List<string> buffer = new List<string>();

				foreach (int dayNbr in value)
				{
					buffer.Add( dayNbr.ToString() );
				}
				
				SetProperty("DaysOfMonth", string.Join("|",buffer.ToArray()), "");
			}
		}

		public int EveryNDays 
		{
			get 
			{ 
				return GetPropertyInt("EveryNDays", 0);
			} 
			set 
			{
				SetProperty("EveryNDays", value, 0);
			}
		}

		public bool Sunday
		{
			get { return GetPropertyDOW(0); }
			set { SetPropertyDOW(0, value); }
		}

		public bool Monday
		{
			get { return GetPropertyDOW(1); }
			set { SetPropertyDOW(1, value); }
		}

		public bool Tuesday
		{
			get { return GetPropertyDOW(2); }
			set { SetPropertyDOW(2, value); }
		}

		public bool Wednesday
		{
			get { return GetPropertyDOW(3); }
			set { SetPropertyDOW(3, value); }
		}

		public bool Thursday
		{
			get { return GetPropertyDOW(4); }
			set { SetPropertyDOW(4, value); }
		}

		public bool Friday
		{
			get { return GetPropertyDOW(5); }
			set { SetPropertyDOW(5, value); }
		}

		public bool Saturday
		{
			get { return GetPropertyDOW(6); }
			set { SetPropertyDOW(6, value); }
		}

		public decimal? Doses
		{
			get { return GetPropertyDecimal("Doses", null);	}
			set { SetProperty("Doses", value); }
		}
		#endregion

		#region private methods

		/// <summary>
		/// Precedence is Daily, then EveryNDays &gt; 0, then PRN, then days of week, then days of
		/// month, and an empty string when none apply. For example, Daily with TimesOfDay
		/// "08:00|20:00" gives "Daily at 08:00,20:00". Monday plus Wednesday alone gives "On
		/// Days:Mon Wed ", keeping the trailing space.
		/// </summary>
		internal string GetDetails()
		{
			if (Daily)
			{
				// TimesOfDay parses every entry, so one unparsable time throws here even though
				// the raw stored text is what gets printed.
				if (TimesOfDay.Length > 0)
					return "Daily at " + GetPropertyString("TimesOfDay", "").Replace('|',',');
				else
					return "Daily";
			}
			
			if (EveryNDays > 0)
				return "Every " + EveryNDays.ToString() + " Days";
			
			if (PRN)
				return "PRN";

			if (DaysOfWeekSelected)
				return "On Days:" + (Sunday ? "Sun " : "") + (Monday ? "Mon " : "") + (Tuesday ? "Tue " : "") + (Wednesday ? "Wed " : "") + (Thursday ? "Thu " : "") + (Friday ? "Fri " : "") + (Saturday ? "Sat " : "");
			
			if (DaysOfMonth.Length > 0)
				return "Monthly on " + GetPropertyString("DaysOfMonth", "").Replace('|',',');

			return "";
		}

		/// <summary>
		/// The mask is positional, with index 0 for Sunday through 6 for Saturday, and only 'Y'
		/// counts as set.
		/// </summary>
		private bool GetPropertyDOW(int idx)
		{
			string dow = GetPropertyString("DaysOfWeek", "".PadRight(7));
			return dow[idx] == 'Y';
		}

		private void SetPropertyDOW(int idx, bool enable)
		{
			// The value is padded to seven characters with '-' so any index can be written;
			// untouched days stay '-' and read as false. For example, setting Monday on an empty
			// mask stores "-Y-----".
			string dow = GetPropertyString("DaysOfWeek", "".PadRight(7,'-')).PadRight(7, '-');

			char[] chars = dow.ToCharArray();
			chars[idx] = enable ? 'Y' : 'N';
			SetProperty("DaysOfWeek", new string(chars), "".PadRight(7, '-'));
		}

		public void ClearDaysOfWeek()
		{
			SetProperty("DaysOfWeek", "", "");
		}

		/// <summary>
		/// Resets only the frequency fields; TimesOfDay and Doses keep their values.
		/// </summary>
		public void ClearAll()
		{
			ClearDaysOfWeek();
			Daily = false;
			DaysOfMonth = new int[] { };
			PRN = false;
			EveryNDays = 0;
		}

		protected override void OnValidate()
        {
            //no validation
        }

		public bool DaysOfWeekSelected
		{
			get { return Sunday || Monday || Tuesday || Wednesday || Thursday || Friday || Saturday; }
		}

		#endregion

		#region TimesOfDay

		/// <summary>
		/// Times are stored as 24-hour "HH:mm" text joined with '|'. On read, DateTime.Parse
		/// attaches the current date to each time-only string.
		/// </summary>
		public DateTime[] TimesOfDay
		{
			get 
			{ 
				string s = GetPropertyString("TimesOfDay", "");

				List<DateTime> buffer = new List<DateTime>();

				foreach (string time in s.Split('|'))
				{
					if (!string.IsNullOrEmpty(time.Trim()))
					{
						buffer.Add( DateTime.Parse(time) );
					}
				}
				
				return buffer.ToArray();
			} 
			set 
			{
				List<string> buffer = new List<string>();

				foreach (DateTime time in value)
				{
					// The "HH:mm" format drops the date, seconds and anything smaller.
					buffer.Add( time.ToString("HH:mm") );
				}
				
				SetProperty("TimesOfDay", string.Join("|",buffer.ToArray()), "");
			}
		}
		#endregion
	}
}
