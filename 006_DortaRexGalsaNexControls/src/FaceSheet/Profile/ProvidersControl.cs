/*
 * Supplies a patient's provider contacts to the shared list-control base. It gives the base the
 * caption "Provider Information", one ProviderControl per face-sheet field, and the contacts
 * loaded from the current facility filtered to ContactType.Provider.
 */
using System;

using DortaRex.GalsaNex.Controls.FaceSheet.Base;
using DortaRex.GalsaNex.Controls.FaceSheet.Classes;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Profile
{
    public partial class ProvidersControl : BaseControlsListControl<PatientContacts, PatientContact>
    {
        public ProvidersControl() : base()
        {
            InitializeComponent();
        }

        protected override string GetCaption()
        {
            return "Provider Information";
        }

        protected override IFaceSheetControl<PatientContact> CreateChildControl(FaceSheetField field)
        {
            return new ProviderControl(field);
        }

        protected override PatientContacts GetData(Guid patientGuid)
        {
            // Reads EnvironmentInfo.CurrentFacility with no null check. ContactsControl makes the
            // same call with ContactType.Contact.
            return EnvironmentInfo.CurrentFacility.GetPatientContacts(patientGuid, ContactType.Provider);
        }
    }
}
