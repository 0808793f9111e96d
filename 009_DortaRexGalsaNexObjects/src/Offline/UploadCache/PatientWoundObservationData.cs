/*
 * Holds one wound observation for the upload cache. GUID is an alias of Id and FilterGUID also
 * returns Id, so one value both identifies and filters the record.
 */
using System;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
	public class PatientWoundObservationData : ICachedItem
	{
		/// <summary>
		/// Internal, so only this assembly creates instances.
		/// </summary>
		internal PatientWoundObservationData()
		{
		}

		public Guid Id { get; set; }
		public Guid PatientWoundId { get; set; }
		public DateTime ObservedDateTime { get; set; }
		public DateTime EnteredDateTime { get; set; }
		public WoundObservationCode WoundObservCode { get; set; }
		public string Notes { get; set; }
		public Guid CreatedByUserId { get; set; }
		public DateTime CreatedDateTime { get; set; }
		public Guid LastModifiedUserId { get; set; }
		public DateTime LastModifiedDateTime { get; set; }

		#region ICachedItem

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
		{
            get { return false; }
        }
		/// <summary>
		/// Caps Notes at 1000 characters; a null value stays null.
		/// </summary>
		internal void TrimData()
		{
			Notes = DataUtils.TruncateField(Notes, 1000);
		}
		#endregion
	}
}
