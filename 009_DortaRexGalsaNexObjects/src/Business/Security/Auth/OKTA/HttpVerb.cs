/*
 * HTTP request methods; GET is zero, so it is the default.
 */
namespace DortaRex.GalsaNex.Objects.Business.Security.Auth.OKTA;

public enum HttpVerb
{
    GET,
    POST,
    PUT,
    DELETE
}
