/*
 * Talks to the Okta REST API. OktaAuthProvider.Login posts the username and password as JSON to
 * /api/v1/authn, fetches the returned user from /api/v1/users/{id} through GetUser, and folds the
 * status and profile into an ExternalUserInfo. Both calls go through SendReceiveHTTP, which sends
 * an SSWS API-key header and deserializes the JSON reply with Json.NET. The small classes mirror
 * the request and response JSON field by field. RestClient is a separate helper that sends one
 * request to a configured endpoint and returns the raw response text.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using Newtonsoft.Json;
using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Objects.Business.Security.Auth.OKTA
{
    #pragma warning disable CS1591
    /// <summary>
    /// Field names are lower-case because Json.NET writes them as declared, and they must match the
    /// JSON property names.
    /// </summary>
    class LoginRequestData
    {
        public string username;
        public string password;
    }

    /// <summary>
    /// Login reads only status and _embedded. expiresAt and sessionToken are parsed but not used
    /// there.
    /// </summary>
    class SessionData
    {
        public DateTime? expiresAt;
        public string status;
        public string sessionToken;
        public EmbeddedUserData _embedded;
    }

    class EmbeddedUserData
    {
        public UserData user;
    }

    class UserData
    {
        public string id;
        public string status;
        public DateTime? passwordChanged;
        public ProfileData profile;
    }

    class ProfileData
    {
        public string login;
        public string firstName;
        public string lastName;
        public string locale;
        /// <summary>
        /// An int. The canned responses hold a quoted placeholder here, which is replaced with
        /// AppConfig.OktaDebugOrgId before parsing.
        /// </summary>
        public int qmFacilityID;
    }

    #pragma warning restore CS1591

    class OktaAuthProvider : IExternalAuthProvider
    {
        public string CustomerPath { get; set; }
        public string BaseUrl;
        public string ApiKey;

        public string GetUri(string suffix)
        {
            return "https://" + CustomerPath + suffix;
        }

        /// <summary>
        /// A 401 and a response without an embedded user both return an unauthenticated result
        /// instead of throwing.
        /// </summary>
        public ExternalUserInfo Login(string username, string password)
        {
            try
            {
                string body = JsonConvert.SerializeObject(new LoginRequestData()
                {
                    username = username,
                    password = password
                });

                SessionData data = null;
                // The canned session is used only when OktaDebugUser is configured and equals the
                // username. Its status is SUCCESS exactly when the password equals OktaDebugPwd.
                if (!string.IsNullOrEmpty(AppConfig.OktaDebugUser)
                    && username == AppConfig.OktaDebugUser)
                {
                    // Used to test Okta REST API access
                    var json = @"{
""_embedded"": {
    ""user"": {
        ""id"": ""68560A14-891A-4D25-96AD-08481FCB58BD"",
        ""profile"": {
            ""firstName"": ""Okta"",
            ""lastName"": ""User"",
            ""qmFacilityID"": ""FACIL_ID""
            }
        }
    }
}";
                    json = json.Replace("FACIL_ID", AppConfig.OktaDebugOrgId.ToString());

                    data = JsonConvert.DeserializeObject<SessionData>(json);
                    data.status = password == AppConfig.OktaDebugPwd ? "SUCCESS" : "FAILURE";
                }
                else
                {
                    // The request body holds the username and password serialized above.
                    data = SendReceiveHTTP<SessionData>("POST", GetUri("/api/v1/authn"), body);
                }

                // A response without _embedded.user (e.g. a locked-out account) is a failed sign-in.
                if (data._embedded == null || data._embedded.user == null)
                    return new ExternalUserInfo() { IsAuthenticated = false };
                // The user is fetched a second time by id. Its id, profile facility and serialized
                // JSON feed the result, while the names come from the session's embedded profile.
                var user = GetUser(data._embedded.user.id);

                // Both SUCCESS and PASSWORD_EXPIRED count as authenticated, and every other status
                // gives false. FacilityId falls back to 0 when the fetched user has no profile.
                return new ExternalUserInfo()
                {
                    FirstName = data._embedded.user.profile.firstName,
                    LastName = data._embedded.user.profile.lastName,
                    IsAuthenticated = data.status == "SUCCESS" || data.status == "PASSWORD_EXPIRED",
                    IsPasswordExpired = data.status == "PASSWORD_EXPIRED",
                    RealmName = CustomerPath,
                    UniqueId = user.id,
                    UserData = JsonConvert.SerializeObject(user),
                    FacilityId = user.profile != null ? user.profile.qmFacilityID : 0
                };
            }
            catch (WebException ex)
            {
                // A 401 from either request becomes a plain failed login. Every other WebException
                // is rethrown, including those with no response at all, such as timeouts.
                var httpResponse = ex.Response as HttpWebResponse;
                if (httpResponse != null && httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                {
                    return new ExternalUserInfo() { IsAuthenticated = false };
                }
                throw;
            }
        }

        public UserData GetUser(string userId)
        {
            UserData user;
            // The canned user is returned only for the fixed id that Login's canned session
            // carries, and only while OktaDebugUser is configured.
            if (!string.IsNullOrEmpty(AppConfig.OktaDebugUser)
                && userId == "68560A14-891A-4D25-96AD-08481FCB58BD")
            {
                // Used to test Okta REST API access
                var json = @"{
""id"": ""68560A14-891A-4D25-96AD-08481FCB58BD"",
""profile"": {
            ""firstName"": ""Okta"",
            ""lastName"": ""User"",
            ""qmFacilityID"": ""FACIL_ID""
    }
}";
                json = json.Replace("FACIL_ID", AppConfig.OktaDebugOrgId.ToString());

                user = JsonConvert.DeserializeObject<UserData>(json);
            }
            else
            {
                user = SendReceiveHTTP<UserData>("GET", GetUri("/api/v1/users/" + userId), null);
            }

            return user;
        }

        /// <summary>
        /// verb and uri are used as given. A null or empty body sends no request content.
        /// </summary>
        public T SendReceiveHTTP<T>(string verb, string uri, string body)
        {
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            httpWebRequest.Method = verb;
            // Starts at 0 for requests without a body, such as the GET in GetUser. It is replaced
            // below when a body is written.
            httpWebRequest.ContentLength = 0L;
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Accept = "application/json";
            // Every request carries the API key in the Authorization header under the SSWS scheme.
            httpWebRequest.Headers.Add("Authorization", "SSWS " + ApiKey);
            httpWebRequest.AuthenticationLevel = System.Net.Security.AuthenticationLevel.None;

            //Build and insert user body
            if (!string.IsNullOrEmpty(body))
            {
                // The length comes from the UTF-8 bytes, not the string, because non-ASCII
                // characters take more than one byte.
                var bytes = Encoding.UTF8.GetBytes(body);
                httpWebRequest.ContentLength = bytes.Length;
                using (var writeStream = httpWebRequest.GetRequestStream())
                {
                    writeStream.Write(bytes, 0, bytes.Length);
                }
            }

            // GetResponse throws WebException for error statuses, which Login inspects. The OK
            // check below also rejects other success codes such as 201 or 204.
            using (var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
            {
                var responseValue = string.Empty;

                if (httpResponse.StatusCode != HttpStatusCode.OK)
                {
                    throw new ApplicationException(
                        string.Format("Request failed. Received HTTP {0}", httpResponse.StatusCode));
                }

                using (var responseStream = httpResponse.GetResponseStream())
                {
                    if (responseStream != null)
                    {
                        using (var reader = new StreamReader(responseStream))
                        {
                            responseValue = reader.ReadToEnd();
                        }
                    }
                }
                return JsonConvert.DeserializeObject<T>(responseValue);
            }
        }
    }

    /// <summary>
    /// A class used to call a REST service
    /// </summary>
    public class RestClient
    {
        /// <summary>
        /// EndPoint and the parameters passed to MakeRequest are joined as-is, so any separator
        /// such as ? must be in one of them.
        /// </summary>
        public string EndPoint { get; set; }
        /// <summary>
        /// The http verb used for particular REST service, i.e. GET, POST, UPDATE, DELETE
        /// </summary>
        public HttpVerb Method { get; set; }
        public string ContentType { get; set; }
        public string PostData { get; set; }

        /// <summary>
        /// Every constructor sets the JSON content type. Each sets PostData to empty unless the
        /// caller passes it.
        /// </summary>
        public RestClient()
        {
            EndPoint = "";
            Method = HttpVerb.GET;
            ContentType = "application/json";
            PostData = "";
        }
        public RestClient(string endpoint)
        {
            EndPoint = endpoint;
            Method = HttpVerb.GET;
            ContentType = "application/json";
            PostData = "";
        }
        public RestClient(string endpoint, HttpVerb method)
        {
            EndPoint = endpoint;
            Method = method;
            ContentType = "application/json";
            PostData = "";
        }

        public RestClient(string endpoint, HttpVerb method, string postData)
        {
            EndPoint = endpoint;
            Method = method;
            ContentType = "application/json";
            PostData = postData;
        }

        /// <summary>
        /// Sends the request to EndPoint alone, with nothing appended.
        /// </summary>
        public string MakeRequest()
        {
            return MakeRequest("");
        }

        public string MakeRequest(string parameters)
        {
            var request = (HttpWebRequest)WebRequest.Create(EndPoint + parameters);

            // The enum member's name becomes the HTTP method, for example HttpVerb.POST sends
            // POST.
            request.Method = Method.ToString();
            request.ContentLength = 0L;
            request.ContentType = ContentType;
            request.Accept = "application/json";

            // PostData is sent only with POST. For any other verb it is ignored and the request
            // has no body.
            if (!string.IsNullOrEmpty(PostData) && Method == HttpVerb.POST)
            {
                // ISO-8859-1 uses one byte per character, so the byte count written to
                // ContentLength equals the string's length.
                var bytes = System.Text.Encoding.GetEncoding("iso-8859-1").GetBytes(PostData);
                request.ContentLength = bytes.Length;

                using (var writeStream = request.GetRequestStream())
                {
                    writeStream.Write(bytes, 0, bytes.Length);
                }
            }

            using (var response = (HttpWebResponse)request.GetResponse())
            {
                var responseValue = string.Empty;

                // Success codes other than OK throw ApplicationException. Error codes have already
                // thrown WebException from GetResponse.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    var message = String.Format("Request failed. Received HTTP {0}", response.StatusCode);
                    throw new ApplicationException(message);
                }

                // grab the response
                using (var responseStream = response.GetResponseStream())
                {
                    if (responseStream != null)
                    using (var reader = new StreamReader(responseStream))
                    {
                        responseValue = reader.ReadToEnd();
                    }
                }

                // Returns the raw text, which is empty when the response has no stream. Parsing is
                // left to the caller.
                return responseValue;
            }
        }
    }
}
