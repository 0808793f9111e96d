using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using DockStyle = System.Windows.Forms.DockStyle;
using Panel = System.Windows.Forms.Panel;
using TableLayoutPanel = System.Windows.Forms.TableLayoutPanel;
using DortaRex.GalsaNex.Controls.FaceSheet.Profile;
using DortaRex.GalsaNex.Controls.FaceSheet.Profile.CustomFieldType;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;
using GalsaNex.Tests.Objects;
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

        /// <summary>
        /// A resident's stored answers of a face sheet group come with their field's entry type, as a new answer gets it.
        /// </summary>
        [Fact]
        public void StoredAnswersComeWithTheirFieldsEntryType()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid patient = Guid.NewGuid(), field = Guid.NewGuid();
                ObjectsDatabase.Exec("INSERT INTO tblFaceSheetField (GUID, Version, GroupName, Title, SeqNo, DataEntryType) VALUES (@p0, 1, 'Personal', 'Veteran', 1, 'YesNo')", field);
                ObjectsDatabase.Exec("INSERT INTO tblPatientAttributeValue (GUID, Version, PatientGUID, FieldGUID, ItemValue) VALUES (@p0, 1, @p1, @p2, 'Yes')", Guid.NewGuid(), patient, field);
                var answers = (PatientAttributes)typeof(PatientAttributes).GetMethod("Get", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { patient, FaceSheetGroup.Personal });
                Assert.Equal(FaceSheetFieldType.YesNo, answers.Single().FieldType);
            });
        }

        /// <summary>
        /// The resident's Contacts tab docks its personal contacts section at the top at a caption's height: the section
        /// grows to show the fields of its contact (name, phones, address...) for them to be filled in.
        /// </summary>
        [Fact]
        public void ContactsSectionGrowsToShowItsContactsFields()
        {
            var field = DataPortal.Create<FaceSheetField>();
            field.Title = "Emergency Contact";
            var fields = DataPortal.Create<FaceSheetFields>();
            fields.Add(field);
            var section = new ContactsControl { Dock = DockStyle.Top, MinimumSize = new Size(500, 40), Size = new Size(576, 43) };
            var tab = new Panel { Size = new Size(576, 500) };
            tab.Controls.Add(section);
            section.Initialize(fields);
            tab.PerformLayout();

            var contact = section.Controls.OfType<TableLayoutPanel>().Single();
            Assert.True(contact.Bottom <= section.ClientSize.Height && contact.Height > 100, contact.Bounds + " in " + section.ClientSize);
            // Its name box as wide as its duties box (the first column of boxes kept a box's default width).
            var person = contact.Controls.Find("ContactControl", true).Single();
            Assert.InRange(ScreenHost.Field<System.Windows.Forms.TextBox>(person, "tbName").Width - ScreenHost.Field<System.Windows.Forms.TextBox>(person, "tbDuties").Width, -2, 2);
        }
    }
}
