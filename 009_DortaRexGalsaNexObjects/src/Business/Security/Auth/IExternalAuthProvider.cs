/*
 * Internal contract for logging in to an external provider with a username and password.
 */
namespace DortaRex.GalsaNex.Objects.Business.Security.Auth;

interface IExternalAuthProvider
{
    ExternalUserInfo Login(string username, string password);
}
