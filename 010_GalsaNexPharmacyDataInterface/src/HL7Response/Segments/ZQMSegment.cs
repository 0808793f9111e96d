/*
 * Typed read-only view over a custom ZQM segment. Each property reads one numbered field through
 * the base class's GetStringValue and converts it again on every access. Field 9 is a free-form
 * flag list that IsSite, IsSlidingScale, IsSupply, IsSelf and IsControlledDrug each parse on their
 * own. RecordSite and SelfAdmin fall back to two of those flags when their own fields are absent.
 */
using NHapi.Base.Model;
using System;
using System.Linq;

namespace GalsaNex.Pharmacy.DataInterface.HL7Response.Segments {
	public class ZqmSegment : BaseSegment {
		public ZqmSegment(GenericSegment seg) : base(seg) {
		}

		public string InternalOrderId => GetStringValue(1);
		public string OldRXNumber => GetStringValue(2);
		public string BarCode => GetStringValue(3);
		public bool? RecordSite {
			get {
				var val = GetStringValue(4);
				// Only an exact "Y" gives true; any other present value, lowercase "y" included,
				// gives false.
				return val == null ? IsSite : (val == "Y");
			}
		}
		public bool? SelfAdmin {
			get {
				var val = GetStringValue(5);
				return val == null ? IsSelf : (val == "Y");
			}
		}

		/// <summary>
		/// Empty pieces are dropped, so "BP,,TEMP" gives two entries and an empty field gives an
		/// empty array.
		/// </summary>
		public string[] VitalsToRecord => GetStringValue(6, 0, "").Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);

		public DateTime? LastPrescribedDate {
			get {
				var dateVal = GetStringValue(7, 0, "");

				if (!string.IsNullOrEmpty(dateVal) && dateVal.Length >= 8) {
					// Padding and then cutting to 14 characters handles three forms: a bare date
					// is read as midnight, a date with hours and minutes gets zero seconds, and
					// any longer value loses its extra tail. Anything that still fails to parse
					// returns null.
					dateVal = dateVal + "000000";
					dateVal = dateVal.Substring(0, 14);

					var date = DateTime.MinValue;
					if (DateTime.TryParseExact(dateVal, "yyyyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out date)) {
						return date;
					}
				}

				return null;
			}
		}

		public string ShippingMethod => GetStringValue(8);

		public bool? IsSite {
			get {
				var val = GetStringValue(9);
				if (!string.IsNullOrEmpty(val)) {
					// A value containing a comma is split on commas as is; otherwise it is split
					// on spaces with empty pieces dropped, so an all-blank value gives no parts
					// and returns null. Matching ignores case.
					var parts = val.Contains(",") ? val.Split(',') : val.Split(new[] {" "}, StringSplitOptions.RemoveEmptyEntries);
					if (parts.Length > 0)
						return parts.Any(k => k.ToUpper().Equals("SITE"));
				}

				return null;
			}
		}

		public bool? IsSlidingScale {
			get {
				var val = GetStringValue(9);
				if (!string.IsNullOrEmpty(val)) {
					var parts = val.Contains(",") ? val.Split(',') : val.Split(new[] {" "}, StringSplitOptions.RemoveEmptyEntries);
					if (parts.Length > 0)
						return parts.Any(k => k.ToUpper().Equals("SCALE") || k.ToUpper().Equals("SLIDE"));
				}

				return null;
			}
		}

		public bool? IsSupply {
			get {
				var val = GetStringValue(9);
				if (!string.IsNullOrEmpty(val)) {
					var parts = val.Contains(",") ? val.Split(',') : val.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
					if (parts.Length > 0)
						return parts.Any(k => k.ToUpper().Equals("SUPPLY"));
				}

				return null;
			}
		}

		public bool? IsSelf {
			get {
				var val = GetStringValue(9);
				if (!string.IsNullOrEmpty(val)) {
					var parts = val.Contains(",") ? val.Split(',') : val.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
					if (parts.Length > 0)
						return parts.Any(k => k.ToUpper().Equals("SELF"));
				}

				return null;
			}
		}

		public bool? IsControlledDrug {
			get {
				var val = GetStringValue(9);
				if (!string.IsNullOrEmpty(val)) {
					var parts = val.Contains(",") ? val.Split(',') : val.Split(new[] {" "}, StringSplitOptions.RemoveEmptyEntries);
					if (parts.Length > 0)
						return parts.Any(k => k.ToUpper().Equals("CONTROLLED"));
				}

				return null;
			}
		}

		public string EquivalentDrug => GetStringValue(10);

		public int? NumberOfCards {
			get {
				var val = GetStringValue(11);
				// A missing or non-numeric value gives null rather than zero.
				if (val != null && int.TryParse(val, out var num)) {
					return num;
				}

				return null;
			}
		}

		public string[] MedicationsPerCardArray {
			get {
				var val = GetStringValue(12);
				// Unlike VitalsToRecord, empty pieces are kept here, and an empty field gives
				// null.
				return string.IsNullOrEmpty(val) ? null : val.Split(',');
			}
		}
	}
}
