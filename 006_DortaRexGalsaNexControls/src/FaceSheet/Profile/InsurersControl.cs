/*
 * Supplies a patient's insurers to the shared list-control base. It gives the base the caption
 * "Insurance Information", one InsurerControl per face-sheet field, and the insurer list loaded
 * from the current facility.
 */
using System;

using DortaRex.GalsaNex.Controls.FaceSheet.Base;
using DortaRex.GalsaNex.Controls.FaceSheet.Classes;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;


namespace DortaRex.GalsaNex.Controls.FaceSheet.Profile
{
    public partial class InsurersControl : BaseControlsListControl<PatientInsurers, PatientInsurer>
    {
        public InsurersControl() : base()
        {
            InitializeComponent();
        }

        protected override string GetCaption()
        {
            return "Insurance Information";
        }

        protected override IFaceSheetControl<PatientInsurer> CreateChildControl(FaceSheetField field)
        {
            return new InsurerControl(field);
        }

        protected override PatientInsurers GetData(Guid patientGuid)
        {
            // Reads EnvironmentInfo.CurrentFacility with no null check, so a facility must be set
            // first.
            return EnvironmentInfo.CurrentFacility.GetPatientInsurers(patientGuid);
        }
    }
}
