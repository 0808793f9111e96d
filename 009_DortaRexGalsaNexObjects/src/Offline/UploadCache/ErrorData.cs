/*
 * Describes one logged error as an upload-cache item that is always treated as new and never
 * filtered. IsNew ignores writes and returns true, and FilterGUID is always Guid.Empty. TrimData
 * caps the text fields before they are stored.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
	public class ErrorData : ICachedItem
	{
		#region Properties

		public Guid GUID { get; set; }

		public Boolean IsReadOnly
		{ get { return false; } }

		public Guid FilterGUID
		{ get { return Guid.Empty; } }

		public Boolean IsNew
		{ get { return true; } set { } }

		public int Version { get; set; }

		public String ProgramName { get; set; }

		public String ProgramVersion { get; set; }

		public String ErrorName { get; set; }

		public String ErrorDesc { get; set; }

		public DateTime ErrorDateTime { get; set; }

		public DateTime LocalDateTime { get; set; }

		public int? OrganizationId { get; set; }

		public String Username { get; set; }

		public Guid? SessionGuid { get; set; }

		public String StackTrace { get; set; }

		public String Details { get; set; }

		public int? ProcessId { get; set; }
		public String PCName { get; set; }
		public String OSDesc { get; set; }

		public Boolean DisplayedToUser { get; set; }

		public int? StackTraceHash { get; set; }
		#endregion

		/// <summary>
		/// Limits are 50 for ProgramName, ErrorName and PCName; 20 for ProgramVersion and Username;
		/// 500 for ErrorDesc; 1000 for StackTrace; and 200 for OSDesc. Details is not trimmed.
		/// </summary>
		internal void TrimData()
		{
			ProgramName = DataUtils.TruncateField(ProgramName, 50);
			ProgramVersion = DataUtils.TruncateField(ProgramVersion, 20);
			ErrorName = DataUtils.TruncateField(ErrorName, 50);
			Username = DataUtils.TruncateField(Username, 20);
			ErrorDesc = DataUtils.TruncateField(ErrorDesc, 500);
			StackTrace = DataUtils.TruncateField(StackTrace, 1000);
			PCName = DataUtils.TruncateField(PCName, 50);
			OSDesc = DataUtils.TruncateField(OSDesc, 200);
		}
	}
}
