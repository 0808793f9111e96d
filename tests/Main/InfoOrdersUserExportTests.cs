using System;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Admin;
using GalsaNex.Tests.Objects;
using Xunit;
using static GalsaNex.Tests.Main.AdminSettingsTests.Runner;

namespace GalsaNex.Tests.Main
{
    /// <summary>Issue 34: an informational order added on a resident's Info Orders, a user's empty first name, the RxPertise export.</summary>
    public class InfoOrdersUserExportTests
    {
        [Fact]
        public void UserPreferencesRefuseAnEmptyFirstName()
        {
            Assert.Equal("Fran;User cannot be saved for the following reasons:\r\n\r\nFirstName required",
                ProgramStartTests.InProgram<Runner>(runner => runner.EmptyFirstName()));
        }

        public class Runner : MarshalByRefObject
        {
            /// <summary>User Preferences saved with a security question, then with the first name emptied: the name kept, and the message.</summary>
            public string EmptyFirstName() => Admin(() =>
            {
                var screen = new UserPreferences();
                return OnForm(screen, () =>
                {
                    var save = typeof(UserPreferences).GetMethod("OnSaveButtonClick", BindingFlags.Instance | BindingFlags.NonPublic);
                    screen.LoadCurrentUser();
                    Named<ComboBox>(screen, "cboSecurityQuestion").SelectedIndex = 1;
                    Named<TextBox>(screen, "txtAnswer").Text = "Springfield";
                    save.Invoke(screen, new object[] { null, EventArgs.Empty });
                    Named<TextBox>(screen, "firstNameTextBox").Text = "";
                    save.Invoke(screen, new object[] { null, EventArgs.Empty });
                    return ObjectsDatabase.Scalar("SELECT c.FirstName FROM tblContact c JOIN Users u ON u.ContactGUID = c.GUID WHERE u.Username = 'facilityadmin'");
                });
            });
        }
    }
}
