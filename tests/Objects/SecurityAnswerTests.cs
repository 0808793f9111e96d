using System;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// The password-reset answer (005 asks for it at a first sign-in) is stored encrypted with the
    /// program's pass phrase and read back only with that pass phrase.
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

                ChangeSecurityAnswerCommand.ChangeAnswer(user, "Großmühle School", "pass phrase");

                Assert.Equal("Großmühle School", GetSecurityAnswerCommand.GetAnswer(user, "pass phrase"));
                Assert.Equal("", GetSecurityAnswerCommand.GetAnswer(user, "another phrase"));
            });
        }
    }
}
