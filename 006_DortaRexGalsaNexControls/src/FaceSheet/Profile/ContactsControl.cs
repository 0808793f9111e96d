/*
 * Supplies a patient's personal contacts to the shared list-control base. It gives the base a
 * fixed caption, one ContactControl per face-sheet field, and the contacts loaded from the current
 * facility filtered to ContactType.Contact.
 */
using System;

using DortaRex.GalsaNex.Controls.FaceSheet.Base;
using DortaRex.GalsaNex.Controls.FaceSheet.Classes;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Profile
{
    public partial class ContactsControl : BaseControlsListControl<PatientContacts, PatientContact>
    {
        public ContactsControl() : base()
        {
            InitializeComponent();
        }

        protected override string GetCaption()
        {
            return "Personal Contacts";
        }

        protected override IFaceSheetControl<PatientContact> CreateChildControl(FaceSheetField field)
        {
            return new ContactControl(field);
        }

        protected override PatientContacts GetData(Guid patientGuid)
        {
            // Reads EnvironmentInfo.CurrentFacility with no null check, so a facility must be set
            // before data is loaded. ProvidersControl makes the same call with
            // ContactType.Provider.
            return EnvironmentInfo.CurrentFacility.GetPatientContacts(patientGuid, ContactType.Contact);
        }
    }
}
