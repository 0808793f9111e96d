/*
 * Gives each HazardFlag a display color and a handling warning text, and converts flags to and
 * from nullable integers. NotSelected and any value without its own case get white and an empty
 * warning, and NotSelected is the flag that maps to and from null.
 */
using System.Drawing;

namespace DortaRex.GalsaNex.Objects.Business
{
	public static class HazardFlagInformation
	{
		private const string UNIVERSAL_WARNING =
			"Handle and dispose of using normal precautions.";

		private const string LOW_WARNING =
			"" + "Handle at all times with gloves and appropriate engineering controls."
			;

		private const string MODERATE_WARNING =
			"Handle at all times with gloves, gown, eye and face protection (with splash "
			+ "potential) and appropriate engineering controls.";

		private const string HIGH_WARNING =
			"Handle at all times with double gloves, gown, eye and face protection in "
			+ "addition to any necessary engineering controls.";

		public static Color HazardColor(this HazardFlag flag)
		{
			switch (flag)
			{
				case HazardFlag.Low:
					return Color.Yellow;
				case HazardFlag.Moderate:
					return Color.Orange;
				case HazardFlag.High:
					return Color.Red;
				case HazardFlag.Universal:
					// Universal is drawn in a custom opaque green built from red 87, green 255 and
					// blue 87.
					return Color.FromArgb(87,255,87);
				default:
					return Color.White;
			}
		}

		public static string HazardWarning(this HazardFlag flag)
		{
			switch (flag)
			{
				case HazardFlag.Universal:
					return UNIVERSAL_WARNING;
				case HazardFlag.Low:
					return LOW_WARNING;
				case HazardFlag.Moderate:
					return MODERATE_WARNING;
				case HazardFlag.High:
					return HIGH_WARNING;
				default:
					return string.Empty;
			}
		}

		public static int? ToNullableInt(this HazardFlag flag)
		{
			// Every flag except NotSelected becomes its underlying integer, and ToHazardFlag turns
			// that integer back into the same flag.
			return flag == HazardFlag.NotSelected ? null : (int?)flag;
		}

        public static HazardFlag ToHazardFlag(this int? underValue)
        {
			// IsEnumDefined turns an integer with no named member into NotSelected instead of an
			// unnamed flag value.
			if (underValue.HasValue
			    && typeof(HazardFlag).IsEnumDefined(underValue.Value))
			{
				return (HazardFlag)underValue.Value;
			}
        	return HazardFlag.NotSelected;
        }

	}
}
