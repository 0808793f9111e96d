/*
 * Read-only record of one inventory log event for a medication inventory. It is mapped to
 * tblMedInventoryLog and can also be built from a data reader row that carries extra columns:
 * contact, witness and source names, plus log and inventory quantities. The reader constructor
 * numbers each row through Index, which GroupExpression uses as a label. CanGroup decides whether
 * two rows belong together by contact and by near-equal entry time, and ImpactedCount compares
 * entry time, record time and last reconcile time. RegisterState carries both the mapped fields
 * and the reader-only ones.
 */
using System;
using System.Linq;
using System.Text;
using NHibernate.Mapping.Attributes;
using NHibernate.Criterion;
using GalsaNex.Security;
using NHibernate.Type;
using NHibernate;
using NHibernate.SqlTypes;
using System.Data;
using VSS = DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects.Business {
	[Serializable]
	[Class(Table = "tblMedInventoryLog", Lazy = false, SelectBeforeUpdate = true)]
	public class MedInventoryLog : ReadOnlyBase<MedInventoryLog> {

		#region Member
		/// <summary>
		/// Identity column, filled by the guid.comb generator on insert; GetIdValue returns it.
		/// </summary>
		[Id(Access = "field", Column = "GUID", Type = "Guid", Name = "_GUID", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
		[Generator(1, Class = "guid.comb")]
		protected Guid _GUID;
		[Property(Column = "MedInventoryGUID", Type = "Guid", Access = "field", NotNull = false)]
		private Guid _medInventoryGUID;
		[Property(Access = "field", Column = "EntryDateTime", Type = "Timestamp", NotNull = false)]
		private DateTime? _entryDateTime;
		[Property(Column = "ContactGUID", Type = "Guid", Access = "field", NotNull = false)]
		private Guid? _contactGUID;
		[Property(Column = "WitnessGUID", Type = "Guid", Access = "field", NotNull = false)]
		private Guid? _witnessGUID;
		[Property(Column = "EventType", Type = "String", Length = 255, Access = "field")]
		private string _eventType;
		[Property(Column = "Amount", Type = "Decimal", Access = "field", NotNull = false)]
		private decimal? _amount;

		/// <summary>
		/// Mapped as Decimal to match the decimal? field, so any fractional part is kept in the
		/// column mapping.
		/// </summary>
		[Property(Column = "CurrentQuantity", Type = "Decimal", Access = "field", NotNull = false)]
		private decimal? _currentQuantity;

		[Property(Column = "ReferenceGUID", Type = "Guid", Access = "field", NotNull = false)]
		private Guid? _referenceGUID;
		[Property(Column = "ReferenceType", Type = "String", Length = 4096, Access = "field")]
		private string _referenceType;
		[Property(Access = "field", Column = "TimeStamp", Type = "Timestamp", NotNull = true)]
		private DateTime _timeStamp;
		[Property(Column = "Note", Type = "String", Length = 250, Access = "field")]
		private string _note;

		/// <summary>
		/// Not mapped; these are filled only from the reader row, where a NULL column yields null
		/// rather than zero.
		/// </summary>
		private decimal? _logCurrentQuantity;
		private decimal? _invCurrentQuantity;

		/// <summary>
		/// Display names and source text come only from the reader row and are not mapped to
		/// columns of this table.
		/// </summary>
		private string _contact;
		private string _witness;
		private string _source;

		/// <summary>
		/// Not mapped; set from the reader row and used by ImpactedCount.
		/// </summary>
		private DateTime? _lastReconciledDateTime;

		private int _index;
		#endregion

		#region C'tors
		/// <summary>
		/// Assigned by the reader constructor from the caller's row position; GroupExpression shows
		/// it at the start of the label.
		/// </summary>
		public int Index {
			get { return _index; }
			internal set { _index = value; }
		}

		public MedInventoryLog() { }

		/// <summary>
		/// The reader must supply every column named below, including the non-mapped ones such as
		/// Contact, Source and LastReconciledDateTime.
		/// </summary>
		internal MedInventoryLog(int index, SafeDataReader dr) {
			this.Index = index;

			this._GUID = dr.GetGuid("GUID");
			this._medInventoryGUID = dr.GetGuid("MedInventoryGUID");
			this._entryDateTime = dr.GetDateTime("EntryDateTime");
			this._contactGUID = dr.GetGuid("ContactGUID");
			this._witnessGUID = dr.GetGuid("WitnessGUID");
			this._eventType = dr.GetString("EventType");
			this._amount = dr.GetDecimal("Amount");
			// IsDBNull is checked first so that a missing quantity stays null instead of being
			// read as a number.
			this._logCurrentQuantity = dr.IsDBNull("LogCurrentQuantity") ? (decimal?)(null) : dr.GetDecimal("LogCurrentQuantity");
			this._invCurrentQuantity = dr.IsDBNull("InvCurrentQuantity") ? (decimal?)(null) : dr.GetDecimal("InvCurrentQuantity");
			this._referenceGUID = dr.GetGuid("ReferenceGUID");
			this._referenceType = dr.GetString("ReferenceType");
			this._contact = dr.GetString("Contact");
			this._witness = dr.GetString("Witness");
			this._source = dr.GetString("Source");
			var dt = dr.GetDateTime("LastReconciledDateTime");
			// Both DateTime.MinValue and MedInventory.MinDateTime are treated as never reconciled
			// and become null, which makes ImpactedCount return an empty string.
			this._lastReconciledDateTime = dt == DateTime.MinValue || dt == MedInventory.MinDateTime ? (DateTime?)null : dt;
			this._timeStamp = dr.GetDateTime("TimeStamp");
			this._note = dr.GetString("Note");
		}
		#endregion

		#region Identity
		protected override object GetIdValue() {
			return this._GUID;
		}
		#endregion

		#region C.O.D.E
		public Guid GUID {
			get { return this._GUID; }
		}

		public Guid MedInventoryGUID {
			get { return _medInventoryGUID; }
		}

		public DateTime? EntryDateTime {
			get { return _entryDateTime; }
		}

		public Guid? ContactGUID {
			get { return _contactGUID; }
		}

		public Guid? WitnessGUID {
			get { return _witnessGUID; }
		}

		public string EventType {
			get { return _eventType; }
		}

		public decimal? Amount {
			get { return _amount; }
		}

		internal decimal? LogCurrentQuantity {
			get { return _logCurrentQuantity; }
			set { _logCurrentQuantity = value; }
		}

		internal decimal? InvCurrentQuantity {
			get { return _invCurrentQuantity; }
			set { _invCurrentQuantity = value; }
		}

		/// <summary>
		/// Mapped column value; the reader constructor does not set it, so on that path it stays
		/// null until the internal setter assigns it.
		/// </summary>
		public decimal? CurrentQuantity {
			get { return _currentQuantity; }
			internal set { _currentQuantity = value; }
		}

		public Guid? ReferenceGUID {
			get { return _referenceGUID; }
		}

		public string ReferenceType {
			get { return _referenceType; }
		}

		public DateTime TimeStamp {
			get { return _timeStamp; }
		}

		public string ImpactedCount {
			get {
				// The result is empty when either date is missing.
				if (!_lastReconciledDateTime.HasValue || !_entryDateTime.HasValue) { return string.Empty; }

				// Gives "No" only when the row was recorded at or after the last reconcile but its
				// entry time is earlier than the reconcile. For example, entry at 9:00, reconcile
				// at 10:00 and recording at 11:00 gives "No", while an entry at 10:30 gives "Yes".
				if (_timeStamp >= _lastReconciledDateTime && _entryDateTime < _lastReconciledDateTime) { return "No"; }
				return "Yes";
			}
		}

		public string Note {
			get { return _note; }
		}

		public string Contact {
			get { return _contact; }
		}

		public string Witness {
			get { return _witness; }
		}

		public string Source {
			get { return _source; }
		}

		public DateTime? LastReconciledDateTime {
			get { return _lastReconciledDateTime; }
		}

		public string GroupExpression {
			// EntryDateTime must have a value. With Index 3, the label is "3) [ " followed by the
			// entry time as day, abbreviated month, year, hour, minutes and AM/PM, then " ]".
			get { return string.Format("{0}) [ {1} ]", this.Index, this.EntryDateTime.Value.ToString("dd-MMM-yyyy h:mm tt")); }
		}
		#endregion

		#region Implementation
		internal bool CanGroup(MedInventoryLog otherItem) {
			// True when both rows have the same contact (two null contacts count as equal) and
			// their entry times are less than 2 seconds apart in either direction. For example,
			// 1.5 seconds apart groups and 2 seconds does not. Both entry times must have values,
			// or Value throws.
			return otherItem.ContactGUID == this.ContactGUID &&
				Math.Abs((otherItem.EntryDateTime - this.EntryDateTime).Value.TotalSeconds) < 2;
		}
		#endregion

		#region Serialization
		protected override void RegisterState(VSS.SerializationInfo info, bool getState = false) {
			base.RegisterState(info, getState);

			GetOrSet(info, "_GUID", ref this._GUID, getState);
			GetOrSet(info, "_medInventoryGUID", ref _medInventoryGUID, getState);
			GetOrSet(info, "_entryDateTime", ref _entryDateTime, getState);
			GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
			GetOrSet(info, "_witnessGUID", ref _witnessGUID, getState);
			GetOrSet(info, "_eventType", ref _eventType, getState);
			GetOrSet(info, "_amount", ref _amount, getState);
			GetOrSet(info, "_currentQuantity", ref _currentQuantity, getState);
			GetOrSet(info, "_referenceGUID", ref _referenceGUID, getState);
			GetOrSet(info, "_referenceType", ref _referenceType, getState);
			GetOrSet(info, "_timeStamp", ref _timeStamp, getState);
			GetOrSet(info, "_note", ref _note, getState);

			// The reader-only fields and Index are registered as well, so a serialization round
			// trip keeps the quantities, names, reconcile time and row number that the mapping
			// does not hold.
			GetOrSet(info, "_logCurrentQuantity", ref this._logCurrentQuantity, getState);
			GetOrSet(info, "_invCurrentQuantity", ref this._invCurrentQuantity, getState);

			GetOrSet(info, "_contact", ref this._contact, getState);
			GetOrSet(info, "_witness", ref this._witness, getState);
			GetOrSet(info, "_source", ref this._source, getState);

			GetOrSet(info, "_lastReconciledDateTime", ref this._lastReconciledDateTime, getState);

			GetOrSet(info, "_index", ref _index, getState);
		}
		#endregion
	}
}
