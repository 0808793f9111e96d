/*
 * Holds one medication disposal record for the upload cache. GUID is an alias of Id, so setting
 * either one changes both, along with FilterGUID.
 */
using System;
namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
	public class MedDispositionData : Core.Offline.UploadCache.ICachedItem
	{
		/// <summary>
		/// Internal, so only this assembly can create instances.
		/// </summary>
		internal MedDispositionData()
		{
		}

		#region Properties 

		public Guid Id { get; set; }
		public int UserContactId { get; set; }
		public int WitnessContactId { get; set; }
		public Guid PatientGuid { get; set; }
		public Guid MedicationGuid { get; set; }
		public decimal DestroyedQuantity { get; set; }
		public String Reason { get; set; }
		public String Method { get; set; }
		public String Comment { get; set; }
		public DateTime DestructionDate { get; set; }
        #endregion

		#region ICachedItem

		public Guid GUID { get { return Id; } set { Id = value; } }

		public Guid FilterGUID { get { return Id; } }
		public int Version { get; set; }

		public Boolean IsNew { get; set; }

		public Boolean IsReadOnly { get { return false; } }

		/// <summary>
		/// Caps Comment at 255 characters; Reason and Method are left as given.
		/// </summary>
		internal void TrimData()
		{
			Comment = DataUtils.TruncateField(Comment, 255);
		}
		#endregion ICachedItem

	}
}
