using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Core.CSLACore;

namespace DortaRex.GalsaNex.Controls.MedPass.Configuration
{
	public static class MedPassHelper
	{
		#region public IList<MedPassTimeSlot> SortMedPass(MedPassTimeSlots timeslots)

		/// <summary>
		/// Sorts MedPass TimeSlots by StartTime
		/// </summary>
		/// <param name="timeSlots"></param>
		/// <returns></returns>
		public static IList<MedPassTimeSlot> SortMedPass(MedPassTimeSlots timeSlots)
		{
			// Sorts a copy, so the slot collection keeps its own order.
			List<MedPassTimeSlot> list = new List<MedPassTimeSlot>(timeSlots);
			list.Sort(MedPassTimeSlotComparer.Instance);
			return list;
		}

		#endregion

		#region MedPassTimeSlotComparer

		sealed class MedPassTimeSlotComparer : IComparer<MedPassTimeSlot>
		{
			public static readonly MedPassTimeSlotComparer Instance = new MedPassTimeSlotComparer();

			private MedPassTimeSlotComparer()
			{
			}

			#region IComparer<MedPassTimeSlot> Members


			public int Compare(MedPassTimeSlot x, MedPassTimeSlot y)
			{
				if (x == y)
					return 0;

				// Unsaved slots follow saved ones. Among unsaved slots, a midnight start counts as
				// blank and goes last. Two non-blank ones sort by time as saved ones do.
				if (x.IsNew || y.IsNew)
				{
					if (x.IsNew && !y.IsNew)
						return 1;
					if (!x.IsNew && y.IsNew)
						return -1;

					if (x.IsNew && y.IsNew)
					{
						if (!x.StartTime.TimeOfDay.Equals(TimeSpan.Zero) && !y.StartTime.TimeOfDay.Equals(TimeSpan.Zero))
						{
							// Sorting two new ones
							// this is how sorting would work when they become old
							// fall through to old comparison
						}
						else if (x.StartTime.TimeOfDay.Equals(TimeSpan.Zero) && !y.StartTime.TimeOfDay.Equals(TimeSpan.Zero))
							// Blank goes last - x > y
							return 1;
						else if (!x.StartTime.TimeOfDay.Equals(TimeSpan.Zero) && y.StartTime.TimeOfDay.Equals(TimeSpan.Zero))
							// Blank goes last - x < y
							return -1;
						else
							// Both are blanks
							return 0;
					}
				}

				// Only the time of day counts and dates are ignored. Equal starts are ordered by
				// end, so 08:00–09:00 precedes 08:00–10:00.
				int compTime = x.StartTime.TimeOfDay.CompareTo(y.StartTime.TimeOfDay);
				if (compTime == 0)
					return x.EndTime.TimeOfDay.CompareTo(y.EndTime.TimeOfDay);
				else
					return compTime;
			}

			#endregion
		}

		#endregion
	}
}
