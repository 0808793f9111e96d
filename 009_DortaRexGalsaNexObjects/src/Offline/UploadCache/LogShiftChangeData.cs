using System;
using DortaRex.GalsaNex.Core.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
	/// <summary>
	/// Upload-only shift change count log. FilterGUID is always empty and IsNew is always true, and
	/// assignments to IsNew are ignored.
	/// </summary>
	public class LogShiftChangeData : ICachedItem
	{
		#region ICachedItem
		/// <summary>
		/// This is implemented in order to support writing an inbound-only UploadCache row
		/// to the local LocalItemCache table (using the IGenericDataAccess objects such
		/// as DataObjectsLocalDA.  Done so that a _potential_ LI Cache can write a
		/// Factory for this, although we don't have one at the moment.
		/// </summary>
		public Guid GUID
		{ get; set; }

		public Boolean IsReadOnly
		{ get { return false; } }

		public Guid FilterGUID
		{ get { return Guid.Empty; } }

		public int Version
		{ get; set; }

		public Boolean IsNew
		{ get { return true; } set { } }
		#endregion

		public Guid AttemptGuid
		{ get; set; }

		public Guid AlcGuid
		{ get; set; }

		public Guid? CartGUID
		{ get; set; }

		public Guid ContactGUID
		{ get; set; }

		public Boolean IsFullCount
		{ get; set; }
		public String PatientFilter
		{ get; set; }
		public Guid? WitnessGUID
		{ get; set; }

		public DateTime EntryDateTime
		{ get; set; }

		public Boolean Success
		{ get; set; }
		public String MedFilter
		{ get; set; }

		public int FailedCount
		{ get; set; }

		public Guid? TreatmentGUID
		{ get; set; }

		/// <summary>
		/// ManualCount and SystemCount are nullable, so either count can be left unrecorded.
		/// </summary>
		public decimal? ManualCount
		{ get; set; }

		public decimal? SystemCount
		{ get; set; }
	}
}
