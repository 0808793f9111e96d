/*
 * Holds one bowel record for the upload cache. GUID is its own settable key, separate from Id,
 * while FilterGUID returns Id, so the two must be set separately when an item is created.
 */
using System;
using DortaRex.GalsaNex.Core.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{

	public class PatientBowelResultData : ICachedItem
	{
		public Guid Id { get; set; }
		public Guid PatientId { get; set; }
		public Guid UserId { get; set; }
		public DateTime EventDateTime { get; set; }
		public String ActivityCode { get; set; }
		public Boolean IsBMOccurred { get; set; }
		public String WitnessCode { get; set; }
		public String ConsistencyCode { get; set; }
		public String SizeCode { get; set; }
		public String Note { get; set; }
		public DateTime CreatedDateTime { get; set; }
		public String UserInitials { get; set; }
		public Guid LastModifiedUserId { get; set; }
		public DateTime LastModifiedDateTime { get; set; }

		#region ICachedItem

		// __ GUID ________________
		// Properties and methods needed to implement Local-Item Cache interfaces
		public Guid GUID { get; set; }

		public Guid FilterGUID
		{ get { return Id; } }

		public int Version { get; set; }

		public Boolean IsNew { get; set; }

		public Boolean IsReadOnly
		{ get { return false; } }

		/// <summary>
		/// Caps the four code fields at 50 characters and Note at 1000, so a 1200-character note
		/// keeps its first 1000. UserInitials is left as given.
		/// </summary>
		internal void TrimData()
		{
			ActivityCode = DataUtils.TruncateField(ActivityCode, 50);
			WitnessCode = DataUtils.TruncateField(WitnessCode, 50);
			ConsistencyCode = DataUtils.TruncateField(ConsistencyCode, 50);
			SizeCode = DataUtils.TruncateField(SizeCode, 50);
			Note = DataUtils.TruncateField(Note, 1000);
		}
		#endregion ICachedItem
	}
}
