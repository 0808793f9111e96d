/*
 * Static pass-throughs to TreatmentResult's CreateResult and CreateException factories, which pass
 * every argument on unchanged and in the same order. Neither method checks an argument; the
 * content of the new result is decided by TreatmentResult alone.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.ReadOnly;
using NHibernate;
using NHibernate.Criterion;
using DortaRex.GalsaNex.Core.Serialization;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Offline;

//Just want to have a way to create new treatment results
namespace DortaRex.GalsaNex.Objects.Business
{
    public static class TreatmentResultHelper
    {
        public static TreatmentResult CreateTreatmentResult(Guid patientGuid, Guid treatmentGuid, Guid scheduleGuid, Guid splitGuid, PickListItem.PickListTypeEnum treatmentType, bool recordBodyLocation, bool recordData, bool isSlidingScale, bool isPRN, bool isStockItem)
        {
            return TreatmentResult.CreateResult(patientGuid, treatmentGuid, scheduleGuid, splitGuid, treatmentType, recordBodyLocation, recordData, isSlidingScale, isPRN, isStockItem);
        }
        /// <summary>
        /// Unlike CreateTreatmentResult, this takes no recordBodyLocation or isStockItem, because
        /// the CreateException factory has no such parameters.
        /// </summary>
        public static TreatmentResult CreateException(Guid patientGuid, Guid treatmentGuid, Guid scheduleGuid, Guid splitGuid, PickListItem.PickListTypeEnum treatmentType, bool recordData, bool isSlidingScale, bool isPRN)
        {
            return TreatmentResult.CreateException(patientGuid, treatmentGuid, scheduleGuid, splitGuid, treatmentType, recordData, isSlidingScale, isPRN);
        }
    }
}
