using System;

using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Profile
{
    /// <summary>
    /// The facility's health info fields of a resident's face sheet, answered and laid out as the
    /// identifying info fields are.
    /// </summary>
    public class HealthsControl : PersonalsControl
    {
        protected override string GetCaption()
        {
            return "Health Info";
        }

        protected override PatientAttributes GetData(Guid patientGuid)
        {
            return EnvironmentInfo.CurrentFacility.GetPatientAttributes(patientGuid, FaceSheetGroup.Health);
        }
    }
}
