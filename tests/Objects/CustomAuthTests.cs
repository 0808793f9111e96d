/*
 * Tests sign-in through an external service by running a local HTTPS server that stands in for
 * that service and answers every request with a locked-out status and no user. Each test points
 * the sign-in controller's private static configuration at that server through reflection, accepts
 * only that server's certificate, and then calls the login. One test stores a local contact and a
 * user whose stored hash matches the password given, and expects the login to fail. The other test
 * checks that a password with a letter outside Latin-1 arrives unchanged in the request body the
 * server reads.
 */
using System;
using System.Net;
using System.Reflection;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.Security.Auth;
using DortaRex.GalsaNex.Objects.Utils;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// A user of the site's external sign-in (Auth.xml, vendor OKTA) keeps the local copy of her account that her last sign-in
    /// made; once the service answers that she is locked out (no user in its answer), she is not signed in.
    /// </summary>
    public class CustomAuthTests
    {
        [Fact]
        public void LockedOutUserIsNotSignedIn()
        {
            ObjectsDatabase.Run(() =>
            {
                using (var service = new LockedOutService())
                {
                    // The controller's configuration field is private and static, so reflection
                    // sets it directly, and it stays set for the rest of this test's application
                    // domain.
                    typeof(Controller).GetField("_data", BindingFlags.NonPublic | BindingFlags.Static)
                        .SetValue(null, new AuthConfigData { Id = "site1", Vendor = "OKTA", Url = service.Host, Exists = true });
                    Guid guid = Guid.NewGuid();
                    byte[] salt = new byte[20];
                    ObjectsDatabase.Exec("INSERT INTO tblContact (GUID, ContactId, FirstName, LastName) VALUES (@p0, 1, 'Amy', 'Nurse')", guid);
                    // The stored hash is made from the same password and salt that the login uses,
                    // so the local password is not what refuses the sign-in.
                    ObjectsDatabase.Exec("INSERT INTO Users (ContactGUID, OrganizationId, Username, ExternalUsername, ExternalSystemName, ExternalRealm, Salt, PasswordHash, Algorithm, OrganizationType, RestrictionList)"
                        + " VALUES (@p0, 2, 'amy', 'amy', 'site1', '', @p1, @p2, 'SHA256', 'AssistedLivingCenter', '')",
                        guid, salt, Convert.FromBase64String(Crypto.GetSha256Hash("Amy#2024", Convert.ToBase64String(salt))));
                    // Server certificates are accepted by comparing thumbprints, so only the test
                    // server's own certificate passes.
                    ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => certificate.GetCertHashString() == service.Certificate.Thumbprint;

                    Assert.False(UserPrincipal.Login("amy", "Amy#2024", null, null));
                }
            });
        }

        [Fact]
        public void PasswordWithALetterOutsideLatin1ReachesTheService()
        {
            ObjectsDatabase.Run(() =>
            {
                using (var service = new LockedOutService())
                {
                    typeof(Controller).GetField("_data", BindingFlags.NonPublic | BindingFlags.Static)
                        .SetValue(null, new AuthConfigData { Id = "site1", Vendor = "OKTA", Url = service.Host, Exists = true });
                    ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => certificate.GetCertHashString() == service.Certificate.Thumbprint;

                    // The login's result is not checked here; the test only examines what the
                    // server received.
                    UserPrincipal.Login("amy", "Hasło#2024", null, null);
                    Assert.Contains("\"password\":\"Hasło#2024\"", service.Request);
                }
            });
        }

        /// <summary>The service's sign-in answer for a locked-out account: its status, no user.</summary>
        private sealed class LockedOutService : HttpsSoapServer.SoapServer
        {
            public LockedOutService()
            {
                Start();
            }

            public string Host => BaseUrl.Substring("https://".Length).TrimEnd('/');

            /// <summary>The last request's body, as the service read it.</summary>
            public string Request { get; private set; }

            protected override string Answer(string request)
            {
                Request = request;
                return "{\"status\":\"LOCKED_OUT\"}";
            }
        }
    }
}
