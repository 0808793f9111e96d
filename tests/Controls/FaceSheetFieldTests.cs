using DortaRex.GalsaNex.Controls.FaceSheet.Profile.CustomFieldType;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;
using Xunit;

namespace GalsaNex.Tests.Controls
{
    /// <summary>
    /// A custom face sheet field answered from a list keeps a stored answer that is no longer one
    /// of its choices, and its "- Select -" entry is no answer, so an empty new value is not stored.
    /// </summary>
    public class FaceSheetFieldTests
    {
        [Fact]
        public void ListFieldKeepsAStoredAnswerAndSelectIsNoAnswer()
        {
            var field = DataPortal.Create<FaceSheetField>();
            field.Title = "Hospice";
            field.DataEntryType = FaceSheetFieldType.List;
            field.ValueList = "Yes|No";
            var control = new ListControl(field);

            var stored = DataPortal.Create<PatientAttribute>();
            stored.ItemValue = "Pending";
            control.Initialize(stored);
            Assert.Equal("Pending", control.Value);
            Assert.False(control.IsEmpty());

            var unanswered = DataPortal.Create<PatientAttribute>();
            control.Initialize(unanswered);
            Assert.Null(control.Value);
            Assert.True(control.IsEmpty());
            control.UpdateContactData();
            Assert.Null(unanswered.ItemValue);
        }
    }
}
