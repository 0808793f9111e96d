/*
 * Read-only row that describes a treatment shown next to a wound: its Guid, description, order
 * type, end date and PRN flag, plus a selection flag that callers may set. The constructor maps
 * the single-letter order type code to a word and reads the optional dispensable drug id. Title
 * and Drug both return Description, and Details shows PRN only for PRN orders.
 */
using System;
using System.Text;
using DortaRex.GalsaNex.Objects.Properties;
using System.Data.SqlClient;
using System.Data;
using DortaRex.GalsaNex.Core.Security;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
	[Serializable]
	public class TreatmentInfoForWound : ReadOnlyBase<TreatmentInfoForWound>
	{
		/// <summary>
		/// Mapped to the DispensableDrugId column by the NHibernate attribute; it is null when the
		/// column is DBNull.
		/// </summary>
		[Property(Column = "DispensableDrugId", Type = "int", Access = "field", NotNull = false)]
		private int? _dispensableDrugId;
		private bool _isSelected;
		private Guid _treatmentGuid;
		private string _description;
		private string _type;
		private DateTime _endDate;
		private bool _isPrn;

		public Guid TreatmentGuid { get { return _treatmentGuid; } }
		public string Description { get { return _description; } }
		public string Type { get { return _type; } }
		public DateTime EndDate { get { return _endDate; } }
		public bool IsPrn { get { return _isPrn; } }
		public string Details { get { return IsPrn ? "PRN" : ""; } }
		public string Title { get { return Description; } }
		public string Drug { get { return Description; } }

		/// <summary>
		/// The only settable member; it is also serialized, so a selection travels with the item.
		/// </summary>
		public bool IsSelected
		{
			get { return _isSelected; }
			set { _isSelected = value; }
		}

		private TreatmentInfoForWound() { } 

		public TreatmentInfoForWound(SafeDataReader dr)
		{
			_treatmentGuid = dr.GetGuid("GUID");
			_description = dr.GetString("Description");
			// Codes not listed here, including a null code, map to an empty string; for example, M
			// gives Medication.
			switch (dr.GetString("OrderTypeCode"))
			{
				case ("A"): _type = "ADL"; break;
				case ("B"): _type = "Behaviour"; break;
				case ("L"): _type = "Lab"; break;
				case ("M"): _type = "Medication"; break;
				case ("T"): _type = "Treatment"; break;
				case ("V"): _type = "Vital"; break;
				default: _type = String.Empty; break;
			}
			_endDate = dr.GetDateTime("EndDate");
			// Only an exact uppercase Y counts as PRN; any other value, such as y or N, gives
			// false.
			_isPrn = dr.GetString("PRN") == "Y";
			_dispensableDrugId = !dr.IsDBNull("DispensableDrugId") ? dr.GetInt32("DispensableDrugId") : (int?)null;
		}

		/// <summary>
		/// The identity is the treatment Guid.
		/// </summary>
		protected override object GetIdValue()
		{
			return TreatmentGuid;
		}

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_dispensableDrugId", ref _dispensableDrugId, getState);
			GetOrSet(info, "_isSelected", ref _isSelected, getState);
			GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
			GetOrSet(info, "_description", ref _description, getState);
			GetOrSet(info, "_type", ref _type, getState);
			GetOrSet(info, "_endDate", ref _endDate, getState);
			GetOrSet(info, "_isPrn", ref _isPrn, getState);
		}
	}
}
