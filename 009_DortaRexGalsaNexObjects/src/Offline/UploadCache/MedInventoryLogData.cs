/*
 * Holds one medication inventory log entry for the upload cache. It always reports itself as new,
 * ignores writes to IsNew, and is never filtered because FilterGUID is Guid.Empty. No field is
 * trimmed here.
 */
using System;
using DortaRex.GalsaNex.Core.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
	public class MedInventoryLogData : ICachedItem
	{
		#region ICachedItem

		public Guid GUID { get; set; }

		public Boolean IsReadOnly
		{ get { return false; } }

		public Guid FilterGUID
		{ get { return Guid.Empty; } }

		public int Version { get; set; }

		public Boolean IsNew
		{ get { return true; } set { } }
		#endregion

		public decimal Amount { get; set; }
		public Guid? ContactGUID { get; set; }
		public decimal? CurrentQuantity { get; set; }
		public DateTime? EntryDateTime { get; set; }
		public String EventType { get; set; }
		public Guid? ReferenceGUID { get; set; }
		public String ReferenceType { get; set; }
		public Guid TreatmentGuid { get; set; }
		public Guid? WitnessGUID { get; set; }
		public DateTime? LastReconciledDateTime { get; set; }
		public String Note { get; set; }
		public Boolean UpdateMedInventoryQuantity { get; set; }
	}
}
