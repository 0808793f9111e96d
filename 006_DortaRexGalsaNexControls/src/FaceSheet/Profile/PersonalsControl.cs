/*
 * Lists a patient's Personal-group attributes under the caption "Identifying Info". It overrides
 * the layout to three columns and picks one editor per field according to the field's data entry
 * type.
 */
using System;

using DortaRex.GalsaNex.Controls.FaceSheet.Base;
using DortaRex.GalsaNex.Controls.FaceSheet.Classes;
using DortaRex.GalsaNex.Controls.FaceSheet.Profile.CustomFieldType;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Profile
{
    public partial class PersonalsControl : BaseControlsListControl<PatientAttributes, PatientAttribute>
    {
        public PersonalsControl() : base()
        {
            InitializeComponent();
        }

        protected override string GetCaption()
        {
            return "Identifying Info";
        }

        /// <summary>
        /// ShortText and LongText both get a TextControl, YesNo gets a YesNoControl and List gets a
        /// ListControl. Any other type throws NotImplementedException naming that type, so a new
        /// FaceSheetFieldType needs its own case here.
        /// </summary>
        protected override IFaceSheetControl<PatientAttribute> CreateChildControl(FaceSheetField field)
        {
            switch (field.DataEntryType)
            {
                case FaceSheetFieldType.ShortText:
                    return new TextControl(field);

                case FaceSheetFieldType.LongText:
                    return new TextControl(field);

                case FaceSheetFieldType.YesNo:
                    return new YesNoControl(field);

                case FaceSheetFieldType.List:
                    return new ListControl(field);
                default:
                    throw new NotImplementedException(string.Format("Not implemented for type '{0}'", field.DataEntryType));
            }
        }

        /// <summary>
        /// Replaces the base column count with 3, so these editors are laid out three to a row.
        /// </summary>
        protected override int ColumnsCount
        {
            get
            {
                return 3;
            }
        }

        protected override PatientAttributes GetData(Guid patientGuid)
        {
            // Uses FaceSheetGroup.Personal, the same group whose fields InfoTab loads and passes
            // to this control.
            return EnvironmentInfo.CurrentFacility.GetPatientAttributes(patientGuid, FaceSheetGroup.Personal);
        }
    }
}
