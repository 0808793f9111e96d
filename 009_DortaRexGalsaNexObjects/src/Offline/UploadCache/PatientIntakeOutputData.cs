/*
 * Holds one intake or output record for the upload cache, typed by enums. GUID and FilterGUID both
 * read Id, and setting GUID rewrites Id, so the record has a single identity.
 */
using System;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
	public class PatientIntakeOutputData : ICachedItem
	{
		public Guid Id { get; set; }
		public Guid PatientId { get; set; }
		public DateTime EventDateTime { get; set; }
		public IntakeOutputType EventType { get; set; }
		public IntakeRoute IntakeRoute { get; set; }
		public IntakeType IntakeType { get; set; }
		/// <summary>
		/// Nullable, so an entry can leave the volume or the consumed percentage unrecorded.
		/// </summary>
		public int? VolumeInML { get; set; }
		public int? ConsumedPct { get; set; }
		public OutputType OutputType { get; set; }
		public OutputMethod OutputMethod { get; set; }
		public String Note { get; set; }
		public Guid CreatedByUserId { get; set; }
		public DateTime CreatedDateTime { get; set; }
		public Guid LastModifiedUserId { get; set; }
		public DateTime LastModifiedDateTime { get; set; }
        public string CaregiverFullName { get; set; }

		#region ICachedItem

		// __ GUID ________________
		// Properties and methods needed to implement Local-Item Cache interfaces
		public Guid GUID
		{
            get { return Id; }
            set { Id = value; }
		}

		public Guid FilterGUID
		{
            get { return Id; }
        }

		public int Version
		{ get; set; }

		public bool IsNew
		{ get; set; }

		public bool IsReadOnly
		{ get { return false; } }

		/// <summary>
		/// Caps Note at 1000 characters; CaregiverFullName is not trimmed.
		/// </summary>
		internal void TrimData()
		{
			Note = DataUtils.TruncateField(Note, 1000);
		}

		#endregion
	}
}
