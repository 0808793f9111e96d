/*
 * Wraps a StockCheckLogData for the BusinessBase save path. ToLocalItemCache returns just the
 * wrapped item, and loading back from the cache is not supported.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
    public class StockCheckLogWrapper : BusinessBase<StockCheckLogWrapper>, ISaveLocal<StockCheckLogWrapper>
    {
        /// <summary>
        /// Readonly and set only by the data constructor, so an instance from the parameterless
        /// constructor keeps it null. GetIdValue therefore needs an instance built with data.
        /// </summary>
        private readonly StockCheckLogData _data;

        public StockCheckLogWrapper() {}

        public StockCheckLogWrapper(StockCheckLogData data)
        {
            _data = data;
        }

        #region ISaveLocal<StockCheckLogWrapper>

        public StockCheckLogWrapper FromLocalItemCache(ICachedItem item)
        {
            throw new NotSupportedException();
        }

        protected override object GetIdValue()
        {
            return _data.GUID;
        }

        public StockCheckLogWrapper SaveNormal()
        {
            return Save();
        }

        public ICachedItem[] ToLocalItemCache()
        {
            return new ICachedItem[] {_data};
        }

        #endregion
    }
}
