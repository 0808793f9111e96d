/*
 * Wraps a MedInventoryLogData for the BusinessBase save path. The wrapped item is the only entry
 * ToLocalItemCache returns, and loading from the cache throws NotSupportedException.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
	public class MedInventoryLogWrapper : BusinessBase<MedInventoryLogWrapper>, ISaveLocal<MedInventoryLogWrapper>
	{
		private MedInventoryLogData _data;

		public MedInventoryLogWrapper()
		{ }

		public MedInventoryLogWrapper(MedInventoryLogData data)
		{
			_data = data;
		}

		#region IInn8LocalCachedItem

		public MedInventoryLogWrapper FromLocalItemCache(ICachedItem item)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Reads the id from the wrapped data, so the data constructor must be used.
		/// </summary>
		protected override object GetIdValue() { return _data.GUID; }

		public ICachedItem[] ToLocalItemCache() { return new ICachedItem[] { _data }; }

		#endregion

		public new MedInventoryLogWrapper SaveNormal()
		{
			return Save();
		}
	}
}
