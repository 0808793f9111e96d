/*
 * Cached, writable selection status for one patient, filtered by PatientGUID, with optional links
 * to a result and to an item.
 */
using System;
using DortaRex.GalsaNex.Core.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
    public class SelectionData : ICachedItem
    {
        public Guid GUID { get; set; }

        public bool IsReadOnly { get => false; }

        public Guid FilterGUID => PatientGUID;
        public Guid PatientGUID { get; set; }
        public string Status { get; set; }
        public bool IsNew { get; set; }
        public int Version { get; set; }
        public Guid? ResultGUID { get; set; }
        public Guid? ItemGUID { get; set; }
    }
}
