using DortaRex.GalsaNex.Controls.FaceSheet.Configuration;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;

namespace DortaRex.GalsaNex.Controls
{
    /// <summary>
    /// The facility's own personal info fields of the face sheet (the additional fields beside
    /// the standard ones of PersonalInfoControl).
    /// </summary>
    public class PersonalInfoGridControl : FaceSheetFieldsGridControl
    {
        protected override FaceSheetGroup Group
        {
            get { return FaceSheetGroup.Personal; }
        }

        protected override bool HasEntryTypes
        {
            get { return true; }
        }
    }
}
