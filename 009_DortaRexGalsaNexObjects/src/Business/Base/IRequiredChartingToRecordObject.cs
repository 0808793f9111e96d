/*
 * Contract for a patient-bound object that names which charting type must be recorded, with an
 * optional reference id, and raises change notifications.
 */
using System;
using System.ComponentModel;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.Business.Base
{
    public interface IRequiredChartingToRecordObject
    {
        event PropertyChangedEventHandler PropertyChanged;
        Guid PatientGuid { get; }
        bool IsWoundOrder { get; set; }
        ChartingType RequiredCharting { get; set; }
        
        Guid? RequiredChartingRefId { get; set; }
    }
}
