using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// A lazily loaded patient screen whose order suspensions the other order screens follow:
    /// PatientControlLazyLoader passes on what it raises and tells it of the others' suspensions.
    /// </summary>
    public interface IPatientLazyLoadControl_ShareSuspendEvents : IPatientLazyLoadControl
    {
        event TreatmentEditControl.OrdersWereSuspendedDelegate OrdersWereSuspendedEventHandler;

        void UpdateSuspendedOrders(List<Guid> guids, TreatmentSuspension suspendInfo, PatientInfo currentPatient);
    }
}
