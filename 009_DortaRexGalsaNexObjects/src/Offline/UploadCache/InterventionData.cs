/*
 * Holds one intervention for the upload cache, keyed by GUID and filtered by the result it belongs
 * to, because FilterGUID returns ResultGUID.
 */
using System;
using DortaRex.GalsaNex.Core.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{

    public class InterventionData : ICachedItem
    {
        // These property names are to be IDENTICAL to Intervention except:
        // * ResultGUID exists instead of Result but is Guid instead of complex type
        //   (to support SaveExecute())

        public Guid GUID { get; set; }
        /// <summary>
        /// Changing ResultGUID also moves the item into a different filter group.
        /// </summary>
        public Guid ResultGUID { get; set; }

        #region IInn8LocalCachedItem
        public Guid FilterGUID
        { get { return ResultGUID; } }

        public Boolean IsNew { get; set; }

        public int Version { get; set; }
        #endregion

        public string InterventionDescription { get; set; }

        public Guid? InterventionGuid { get; set; }

        public Boolean IsMed { get; set; }

        public string MedicationName { get; set; }

        public string Outcome { get; set; }

        public Guid? SideEffectGuid { get; set; }

        public string SideEffects { get; set; }

        public int SeqNo { get; set; }

        public Boolean IsReadOnly
        { get { return false; } }


        /// <summary>
        /// Caps InterventionDescription at 200 characters, MedicationName and SideEffects at 100,
        /// and Outcome at 50. Longer values keep their leading characters.
        /// </summary>
        internal void TrimData()
        {
            InterventionDescription = DataUtils.TruncateField(InterventionDescription, 200);
            MedicationName = DataUtils.TruncateField(MedicationName, 100);
            Outcome = DataUtils.TruncateField(Outcome, 50);
            SideEffects = DataUtils.TruncateField(SideEffects, 100);
        }
    }
}
