/*
 * Records a completed stock check over a list of patients as an upload-cache item that is always
 * new and never filtered. IsNew ignores writes.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
    public class StockCheckLogData : ICachedItem
    {
        public Guid FilterGUID => Guid.Empty;
        public Guid GUID { get; set; }
        public bool IsNew { get => true; set { } }
        public bool IsReadOnly => false;
        public List<Guid> PatientGuids { get; set; }
        public DateTime StockCheckCompleted { get; set; }
        public int Version { get; set; }
    }
}
