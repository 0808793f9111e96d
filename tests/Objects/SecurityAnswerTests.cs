using System;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// The password-reset answer (005 asks for it at a first sign-in), saved with the user as 005's dialog
    /// saves it, is stored encrypted with the program's pass phrase and read back only with that pass phrase.
    /// </summary>
    public class SecurityAnswerTests
    {
        [Fact]
        public void AnswerReadsBackWithItsPassPhraseOnly()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid guid = Guid.NewGuid();
                ObjectsDatabase.Exec("INSERT INTO tblContact (GUID, ContactId, FirstName, LastName) VALUES (@p0, 1, 'Ada', 'Nurse')", guid);
                ObjectsDatabase.Exec("INSERT INTO Users (ContactGUID, OrganizationId, Username, OrganizationType, RestrictionList) VALUES (@p0, 2, 'nurse', 'Facility', '')", guid);
                Assert.True(UserPrincipal.Login(guid));
                User user = User.Get(guid);
                user.PasswordResetQuestionId = Guid.NewGuid();
                user.PasswordResetAnswer = "Großmühle School";
                user.EMailAddress = "ada@example.com";
                user.Save();

                Assert.Equal("Großmühle School", User.Get(guid).PasswordResetAnswer);
                Assert.Equal("", GetSecurityAnswerCommand.GetAnswer(user, "another phrase"));
            });
        }
    }
}
