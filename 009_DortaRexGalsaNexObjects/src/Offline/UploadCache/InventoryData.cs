/*
 * Cached inventory quantity for one patient; it is always read-only and filters on its
 * PatientGUID.
 */
using System;
using DortaRex.GalsaNex.Core.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
    public class InventoryData :ICachedItem
    {
        public Guid GUID { get; set; }

        public bool IsReadOnly { get => true; }

        public Guid FilterGUID => PatientGUID;
        public Guid PatientGUID { get; set; }
        public decimal CurrentQuantity { get; set; }
        public bool IsNew { get; set; }
        public int Version { get; set; }


    }
}
