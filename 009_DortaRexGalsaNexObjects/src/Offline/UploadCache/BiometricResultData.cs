/*
 * Holds one signature-pad capture for the upload cache, together with the members the ICachedItem
 * contract needs. GUID is a separate settable key, while FilterGUID returns Id, so the two values
 * can differ.
 */
using System;
using DortaRex.GalsaNex.Core.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
	public class BiometricResultData : ICachedItem
	{
		public Guid Id { get; set; }
		public Guid SigPadUsageId { get; set; }
		public String SignatureData { get; set; }
		public Byte[] SignatureImage { get; set; }
		public String ReferenceType { get; set; }
		public Guid ReferenceId { get; set; }
		public Int32 OrganizationId { get; set; }
		public Guid CreatedByUserId { get; set; }
		public String TabletModel { get; set; }
		public String TabletSerial { get; set; }
		public DateTime CreatedDateTime { get; set; }
        
        public String ReferenceItemType { get; set; }
        public String ReferenceItemIds { get; set; }

        public Boolean FingerprintValidated { get; set; }

        public Boolean SignatureAccepted { get; set; }
        public Boolean FingerprintEnrolled { get; set; }
        public Boolean OperatorCancelledWithContinue { get; set; }
        public Boolean UserClickedAccept { get; set; }
        #region ICachedItem
		public Guid GUID { get; set; }

		/// <summary>
		/// Filtering keys on Id, not on GUID.
		/// </summary>
		public Guid FilterGUID
		{ get { return Id; } }

		public int Version { get; set; }

		public Boolean IsNew { get; set; }

		public Boolean IsReadOnly
		{ get { return false; } }

		/// <summary>
		/// Caps ReferenceType and ReferenceItemType at 50 characters, so a 60-character type keeps
		/// its first 50. The other strings pass through unchanged.
		/// </summary>
		internal void TrimData()
		{
            ReferenceType = DataUtils.TruncateField(ReferenceType, 50);
            ReferenceItemType = DataUtils.TruncateField(ReferenceItemType, 50);
        }
		#endregion ICachedItem
	}
}
