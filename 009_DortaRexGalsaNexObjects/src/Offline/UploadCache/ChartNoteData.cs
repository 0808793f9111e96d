/*
 * Carries one chart note for the upload cache, filtered by the patient it belongs to.
 */
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using System;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
	public class ChartNoteData : ICachedItem
	{
        // Type-specific interface implementation
        public Guid FilterGUID { get { return PatientGUID; } }
        public Boolean IsNew { get; set; }
        public int Version { get; set; }
		public Boolean IsReadOnly { get { return false; } }

		public Guid GUID { get; set; }
		public Guid PatientGUID { get; set; }
		public Guid? TreatmentGUID { get; set; }
		public Guid ChartCategoryGUID { get; set; }
		public DateTime EnteredDateTime { get; set; }
		public String NoteText { get; set; }
		public Guid ContactGUID { get; set; }

		/// <summary>
		/// Keeps at most 2000 characters of NoteText; a null note stays null.
		/// </summary>
		public void TrimData()
		{
			NoteText = DataUtils.TruncateField(NoteText, 2000);
		}
	}
}
