/*
 * A single test seeds a contact with an e-mail address and a user with a known password hash. A
 * reset asked for another address must throw, queue no mail and leave the hash as it was. A reset
 * asked for the contact's own address must queue one mail to it and store the hash of the new
 * password.
 */
using System;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// Forgotten password at the login dialog: the new password is mailed to an address of the user's own.
    /// </summary>
    public class ResetPasswordTests
    {
        [Fact]
        public void NewPasswordGoesOnlyToTheUsersOwnAddress()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid guid = Guid.NewGuid();
                ObjectsDatabase.Exec("INSERT INTO tblContact (GUID, ContactId, FirstName, LastName, EMailAddress) VALUES (@p0, 1, 'Ada', 'Nurse', 'ada@example.com')", guid);
                ObjectsDatabase.Exec("INSERT INTO Users (ContactGUID, OrganizationId, Username, OrganizationType, RestrictionList, PasswordHash) VALUES (@p0, 2, 'nurse', 'Facility', '', @p1)",
                    guid, User.GetPasswordHashBytes("nurse", "Nurse#2024"));

                // ToString includes any inner exceptions, so the text is found even if the command
                // wraps the first exception.
                Assert.Contains("own e-mail address", Assert.ThrowsAny<Exception>(() => ResetPasswordCommand.ResetPassword(guid, "nurse", "someone@example.org")).ToString());
                Assert.Equal("0", ObjectsDatabase.Scalar("SELECT COUNT(*) FROM EmailMessage"));
                // lower(hex()) turns the stored blob into lowercase hex, the form
                // GetPasswordHashString is compared in.
                Assert.Equal(User.GetPasswordHashString("nurse", "Nurse#2024"), ObjectsDatabase.Scalar("SELECT lower(hex(PasswordHash)) FROM Users"));

                ResetPasswordCommand.ResetPassword(guid, "nurse", "ada@example.com");
                Assert.Equal("ada@example.com", ObjectsDatabase.Scalar("SELECT ToList FROM EmailMessage"));
                string body = ObjectsDatabase.Scalar("SELECT MessageBody FROM EmailMessage");
                // The body is expected to end with the new password, eight characters long, whose
                // hash must now be stored.
                Assert.Equal(User.GetPasswordHashString("nurse", body.Substring(body.Length - 8)), ObjectsDatabase.Scalar("SELECT lower(hex(PasswordHash)) FROM Users"));
            });
        }
    }
}
