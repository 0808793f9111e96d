/*
 * Represents a persisted request record linked to a treatment by TreatmentGUID, which NHibernate
 * maps to tblTreatmentRequest through field access. Setters go through the base class's
 * SetPropertyValue. Some getters use GetPropertyValue, while others return the field directly.
 * Status is kept in storage as the enum member's name and is turned back into a RequestStatus on
 * each read. Static helpers fetch a request by its GUID and decide whether a status string or
 * value counts as in progress. RegisterState copies the key and every mapped field to and from
 * SerializationInfo under its field name.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business
{
	/// <summary>
	/// Stores a bi-directional request between a Pharmacy and a GalsaNex system.
	/// This request information will be linked back to a TreatmentOrderHeader however,
	/// Since TreatmentOrderHeader is an immutable concept, I will not define a foreign
	/// key constraint.
	/// </summary>
	[Serializable]
	[Class(0, Table = "tblTreatmentRequest", Lazy = false)]
	public class TreatmentRequest : BusinessBase<TreatmentRequest>
	{
		#region Properties

		/// <summary>
		/// We are going to use the DataStore to implement the object identity pattern
		/// so use a dumb generator.
		/// </summary>
		[Id(Name = "_GUID", Column = "GUID", Access = "field", Type = "Guid",
			UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
		[Generator(1, Class = "guid.comb")]
		protected Guid _GUID;

		#region Fields

		[Property(Column = "TreatmentGUID", Type = "Guid", Access = "field")]
		private Guid _treatmentGUID;

		[Property(Column = "ContactGUID", Type = "Guid", Access = "field")]
		private Guid _contactGuid;

		[Property(Column = "RequestDateTime", Type = "DateTime", Access = "field")]
		private DateTime _requestDateTime;

		/// <summary>
		/// Columns marked NotNull = false pair with nullable fields, so null stays a state distinct
		/// from false, zero or an empty string, as for STAT and DoNotFill.
		/// </summary>
		[Property(Column = "CompletedDateTime", Type = "DateTime", Access = "field", NotNull = false)]
		private DateTime? _completedDateTime;

		[Property(Column = "ReferenceNo", Type = "Int32", Access = "field", NotNull = false)]
		private int? _referenceNo;

		[Property(Column = "AllowSubstitutions", Type = "Boolean", Access = "field", NotNull = false)]
		private bool? _allowSub;

		[Property(Column = "SubstitutionTypes", Type = "String", Access = "field", NotNull = false)]
		private string _subTypes;

		[Property(Column = "NumberOfRefills", Type = "Int32", Access = "field", NotNull = false)]
		private int? _numRefills;

		/// <summary>
		/// The quantity is a nullable decimal, and its units are kept separately as free text in
		/// QuantityUnits.
		/// </summary>
		[Property(Column = "RequestedQuantity", Type = "Decimal", Access = "field", NotNull = false)]
		private decimal? _requestQty;

		[Property(Column = "RequestedUnits", Type = "String", Access = "field", NotNull = false)]
		private string _requestQtyUnits;

		[Property(Column = "PrescriberLastName", Type = "String", Access = "field", NotNull = false)]
		private string _prescriberLastName;

		[Property(Column = "PrescriberFirstName", Type = "String", Access = "field", NotNull = false)]
		private string _prescriberFirstName;

		[Property(Column = "PrescriberDEANumber", Type = "Int32", Access = "field", NotNull = false)]
		private int? _prescriberDEANo;

		[Property(Column = "RequestNotes", Type = "String", Length = 2000, Access = "field", NotNull = false)]
		private string _requestNotes;

		/// <summary>
		/// Status holds the RequestStatus member name written by the Status setter, so every member
		/// name must fit the 20-character column, just as notes and details are capped at 2000 and
		/// 1000 characters.
		/// </summary>
		[Property(Column = "Status", Type = "String", Length = 20, Access = "field")]
		private string _statusCode;

		[Property(Column = "StatusDetails", Type = "String", Length = 1000, Access = "field")]
		private string _statusDetails;

		[Property(Column = "STAT", Type = "Boolean", Access = "field", NotNull = false)]
		private bool? _stat;

		[Property(Column = "DoNotFill", Type = "Boolean", Access = "field", NotNull = false)]
		private bool? _doNotFill;

		#endregion

		#region Derived Fields

		/// <summary>
		/// Implements the object identity pattern.
		/// </summary>
		protected override object GetIdValue()
		{
			return _GUID;
		}

		/// <summary>
		/// Read-only view of the key, which only NHibernate on save or RegisterState assigns.
		/// </summary>
		public Guid GUID
		{
			get { return _GUID; }
		}

		public Guid TreatmentGUID
		{
			get
			{
				return GetPropertyValue(_treatmentGUID);
			}
			set
			{
				SetPropertyValue(ref _treatmentGUID, value);
			}
		}

		/// <summary>
		/// Several property names differ from their column names: RequestedDateTime maps
		/// RequestDateTime, RefillCount maps NumberOfRefills and Quantity maps RequestedQuantity.
		/// The name passed to SetPropertyValue is the property name, not the column.
		/// </summary>
		public DateTime RequestedDateTime
		{
			get
			{
				return GetPropertyValue(_requestDateTime);
			}
			set
			{
				SetPropertyValue(ref _requestDateTime, value, "RequestedDateTime");
			}
		}

		public DateTime? CompletedDateTime
		{
			get
			{
				return GetPropertyValue(_completedDateTime);
			}
			set
			{
				SetPropertyValue(ref _completedDateTime, value, "CompletedDateTime");
			}
		}

		/// <summary>
		/// The setter writes value.ToString(), and the getter parses the stored string back on
		/// every read.
		/// </summary>
		public RequestStatus Status
		{
			get
			{
				return RequestStatusFromString(GetPropertyValue(_statusCode));
			}
			set
			{
				SetPropertyValue(ref _statusCode, value.ToString(), "Status");
			}
		}

		/// <summary>
		/// A null or unmatched string makes TryParse fail, and on failure TryParse sets its out
		/// argument to the enum's zero value, replacing the initial None. A numeric string such as
		/// "2" parses to the value 2. Name matching is case-sensitive.
		/// </summary>
		public static RequestStatus RequestStatusFromString(string status)
		{
			var result = RequestStatus.None;
			Enum.TryParse(status, out result);
			return result;
		}

		public string StatusDetails
		{
			get
			{
				return GetPropertyValue(_statusDetails);
			}
			set
			{
				SetPropertyValue(ref _statusDetails, value);
			}
		}

		public bool? STAT
		{
			get
			{
				return GetPropertyValue(_stat);
			}
			set
			{
				SetPropertyValue(ref _stat, value, "STAT");
			}
		}

		public bool? DoNotFill
		{
			get
			{
				return GetPropertyValue(_doNotFill);
			}
			set
			{
				SetPropertyValue(ref _doNotFill, value, "DoNotFill");
			}
		}
		public Guid ContactGuid
		{
			get
			{
				return GetPropertyValue(_contactGuid);
			}
			set
			{
				SetPropertyValue(ref _contactGuid, value);
			}
		}

		public string RequestNotes
		{
			get
			{
				return GetPropertyValue(_requestNotes);
			}
			set
			{
				SetPropertyValue(ref _requestNotes, value);
			}
		}

		/// <summary>
		/// From here on, getters return the backing field directly, while setters still go through
		/// SetPropertyValue.
		/// </summary>
		public decimal? Quantity
		{
			get
			{
				return _requestQty;
			}
			set
			{
				SetPropertyValue(ref _requestQty, value, "Quantity");
			}
		}

		/// <summary>
		/// ReferenceNo has no setter, so it only changes through NHibernate's field access or
		/// RegisterState.
		/// </summary>
		public int? ReferenceNo
		{
			get
			{
				return _referenceNo;
			}
		}

		public bool? AllowSubstitutions
		{
			get
			{
				return _allowSub;
			}
			set
			{
				SetPropertyValue(ref _allowSub, value, "AllowSubstitutions");
			}
		}

		public string SubstitutionTypes
		{
			get
			{
				return _subTypes;
			}
			set
			{
				SetPropertyValue(ref _subTypes, value, "SubstitutionTypes");
			}
		}

		public int? RefillCount
		{
			get
			{
				return _numRefills;
			}
			set
			{
				SetPropertyValue(ref _numRefills, value, "RefillCount");
			}
		}

		public string QuantityUnits
		{
			get
			{
				return _requestQtyUnits;
			}
			set
			{
				SetPropertyValue(ref _requestQtyUnits, value, "QuantityUnits");
			}
		}

		public string PrescriberLastName
		{
			get
			{
				return _prescriberLastName;
			}
			set
			{
				SetPropertyValue(ref _prescriberLastName, value, "PrescriberLastName");
			}
		}

		public string PrescriberFirstName
		{
			get
			{
				return _prescriberFirstName;
			}
			set
			{
				SetPropertyValue(ref _prescriberFirstName, value, "PrescriberFirstName");
			}
		}

		public int? PrescriberDEANumber
		{
			get
			{
				return _prescriberDEANo;
			}
			set
			{
				SetPropertyValue(ref _prescriberDEANo, value, "PrescriberDEANumber");
			}
		}

		#endregion
		#endregion

		#region Validation Rules
		protected override void AddBusinessRules()
		{
		}
		#endregion

		#region Criteria & Factory Methods
		/// <summary>
		/// Fetches a single Treatment Request based on its GUID.
		/// </summary>
		public static TreatmentRequest Get(Guid requestGuid)
		{
			return
				DataPortal.Fetch<TreatmentRequest>(new IdentityCriteria(typeof(TreatmentRequest), requestGuid));
		}
		#endregion

		/// <summary>
		/// Null, empty or whitespace input is not in progress. Any other string is parsed as in
		/// RequestStatusFromString and judged by the enum overload, so "Completed" gives false.
		/// </summary>
		public static bool IsStatusInProgress(string requestStatus)
		{
			if (!string.IsNullOrWhiteSpace(requestStatus))
			{
				var status = RequestStatus.None;
				Enum.TryParse(requestStatus, out status);
				return IsStatusInProgress(status);
			}
			return false;
		}

		public static bool IsStatusInProgress(RequestStatus status)
		{
			// Relies on enum order: any status above None and below Completed counts as in progress,
			// so new values must be placed with this in mind.
			return status != RequestStatus.None && status < RequestStatus.Completed;
		}

		/// <summary>
		/// Writes or restores the key and every mapped field under its field name. A field added to
		/// the mapping also needs a line here to survive mobile serialization.
		/// </summary>
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			this.GetOrSet(info, "_GUID", ref _GUID, getState);

			this.GetOrSet(info, "_treatmentGUID", ref _treatmentGUID, getState);
			this.GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
			this.GetOrSet(info, "_requestDateTime", ref _requestDateTime, getState);
			this.GetOrSet(info, "_completedDateTime", ref _completedDateTime, getState);
			this.GetOrSet(info, "_referenceNo", ref _referenceNo, getState);
			this.GetOrSet(info, "_allowSub", ref _allowSub, getState);
			this.GetOrSet(info, "_subTypes", ref _subTypes, getState);
			this.GetOrSet(info, "_numRefills", ref _numRefills, getState);
			this.GetOrSet(info, "_requestQty", ref _requestQty, getState);
			this.GetOrSet(info, "_requestQtyUnits", ref _requestQtyUnits, getState);
			this.GetOrSet(info, "_prescriberLastName", ref _prescriberLastName, getState);
			this.GetOrSet(info, "_prescriberFirstName", ref _prescriberFirstName, getState);
			this.GetOrSet(info, "_prescriberDEANo", ref _prescriberDEANo, getState);
			this.GetOrSet(info, "_requestNotes", ref _requestNotes, getState);
			this.GetOrSet(info, "_statusCode", ref _statusCode, getState);
			this.GetOrSet(info, "_statusDetails", ref _statusDetails, getState);
			this.GetOrSet(info, "_stat", ref _stat, getState);
			this.GetOrSet(info, "_doNotFill", ref _doNotFill, getState);
		}
	}
}
