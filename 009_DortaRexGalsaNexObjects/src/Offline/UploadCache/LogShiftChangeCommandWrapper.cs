/*
 * Wraps a LogShiftChangeData so it can be saved through the BusinessBase save path.
 * ToLocalItemCache returns the wrapped item alone, and FromLocalItemCache always throws.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
	public class LogShiftChangeCommandWrapper : BusinessBase<LogShiftChangeCommandWrapper>, ISaveLocal<LogShiftChangeCommandWrapper>
	{
		private LogShiftChangeData _data;

		public LogShiftChangeCommandWrapper()
		{ }

		public LogShiftChangeCommandWrapper(LogShiftChangeData data)
		{
			_data = data;
		}

		#region IInn8LocalCachedItem

		public LogShiftChangeCommandWrapper FromLocalItemCache(ICachedItem item)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Needs the data constructor; _data is null after the parameterless one.
		/// </summary>
		protected override object GetIdValue() { return _data.GUID; }

		public ICachedItem[] ToLocalItemCache() { return new ICachedItem[] { _data }; }

		#endregion

		public new LogShiftChangeCommandWrapper SaveNormal()
		{
			return Save();
		}
	}
}
