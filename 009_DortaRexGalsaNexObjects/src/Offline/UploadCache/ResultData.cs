/*
 * Holds one treatment result in the upload cache, keyed by GUID and filtered by PatientGUID.
 * Alongside timing and outcome fields, it carries inventory, selection, witness, session,
 * intervention and vital-reading data. TrimData caps several text fields at 255 characters and
 * clamps Doses to plus or minus 999999, changing the object in place.
 */
using System;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using static DortaRex.GalsaNex.Objects.Business.TreatmentResult;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
    public class ResultData : ICachedItem
    {
        public Guid GUID { get; set; }

        /// <summary>
        /// Writable in the cache, unlike InventoryData.
        /// </summary>
        public bool IsReadOnly { get => false; }

        public Guid FilterGUID => PatientGUID;
        public Guid PatientGUID { get; set; }
        public int Version { get; set; }
        public bool IsNew { get; set; }
        public DateTime ScheduledTime { get; set; }
        public DateTime ScheduledTimeEnd { get; set; }
        public DateTime AdministeredTime { get; set; }
        public Guid TreatmentGuid { get; set; }
        public Guid? SplitGuid { get; set; }
        public Guid? ScheduleGuid { get; set; }
        public string AdditionalComments { get; set; }
        public string Results { get; set; }
        public string TaskCompletionResults { get; set; }
        public Guid ContactGuid { get; set; }
        public string BodyLocation { get; set; }
        public string Exception { get; set; }
        public bool FromEBox { get; set; }
        public string Reason { get; set; }
        public decimal? Doses { get; set; }
        /// <summary>
        /// Vital readings exist both as VitalsResults entries and as the six flat Vital strings;
        /// TrimData shortens both.
        /// </summary>
        public MobileList<VitalsResult> VitalsResults { get; set; }
        public string Vital1 { get; set; }
        public string Vital2 { get; set; }
        public string Vital3 { get; set; }
        public string Vital4 { get; set; }
        public string Vital5 { get; set; }
        public string Vital6 { get; set; }
        public string ResultTypeCode { get; set; }
        public decimal? NewInventoryQty { get; set; }
        public bool LogInventory { get; set; }
        public decimal? InventoryAmount { get; set; }
        public Guid? SelectionGUID { get; set; }
        public string SelectionStatus { get; set; }
        public bool RemoveSelection { get; set; }
        public bool? ScannedFlag { get; set; }
        public short? ElapsedSeconds { get; set; }
        public Guid? WitnessGuid { get; set; }
        public bool? IsStockItem { get; set; }
        public InterventionData[] Interventions { get; set; }
        public Guid? SessionGuid { get; set; }
        public bool? IsOfflineResult { get; set; }

        /// <summary>
        /// Only the fields listed here are truncated; ResultTypeCode, BodyLocation and
        /// TaskCompletionResults are left as they are.
        /// </summary>
        internal void TrimData()
        {
            Vital1 = DataUtils.TruncateField(Vital1, 255);
            Vital2 = DataUtils.TruncateField(Vital2, 255);
            Vital3 = DataUtils.TruncateField(Vital3, 255);
            Vital4 = DataUtils.TruncateField(Vital4, 255);
            Vital5 = DataUtils.TruncateField(Vital5, 255);
            Vital6 = DataUtils.TruncateField(Vital6, 255);
            // With VitalsResults null, the lifted comparison i < null is false, so the loop is
            // skipped instead of throwing.
            for (int i = 0; i < VitalsResults?.Count; i++)
            {
                // Only RawValue of each reading is shortened.
                VitalsResults[i].RawValue = DataUtils.TruncateField(VitalsResults[i].RawValue, 255);
            }
            Reason = DataUtils.TruncateField(Reason, 255);
            Results = DataUtils.TruncateField(Results, 255);
            AdditionalComments = DataUtils.TruncateField(AdditionalComments, 255);
            Exception = DataUtils.TruncateField(Exception, 255);
            // Doses is clamped, e.g. 1234567 becomes 999999 and -2000000 becomes -999999; null
            // stays null.
            if (Doses != null && Doses.Value > 999999)
                Doses = 999999;
            if (Doses != null && Doses.Value < -999999)
                Doses = -999999;
        }
    }
}
