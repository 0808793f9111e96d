/*
 * Wraps an ErrorData so it can go through the BusinessBase save path. ToLocalItemCache hands back
 * the wrapped item as a one-element array, and loading from the cache is not supported.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
	public class ErrorDataObjectWrapper : BusinessBase<ErrorDataObjectWrapper>, ISaveLocal<ErrorDataObjectWrapper>
	{
		private ErrorData _data;

		public ErrorDataObjectWrapper()
		{ }

		public ErrorDataObjectWrapper(ErrorData data)
		{
			_data = data;
		}

		#region IInn8LocalCachedItem

		public ErrorDataObjectWrapper FromLocalItemCache(ICachedItem item)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Reads the wrapped data, so the instance must be made with the ErrorData constructor.
		/// </summary>
		protected override object GetIdValue() { return _data.GUID; }

		public ICachedItem[] ToLocalItemCache() { return new ICachedItem[] { _data }; }

		#endregion

		public new ErrorDataObjectWrapper SaveNormal()
		{
			return Save();
		}
	}
}
