/*
 * Builds a single sign-on URL that puts a database-issued token for the session's user and
 * facility in the path on the chosen host, with the rest of the raw URL URL-encoded as the
 * returnUrl parameter.
 */
using System.Web;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Core.Extensions;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Objects.Utils.SSO
{
	internal class TeltaLorSSO : BaseSSOProvider
	{
		public override string GenerateUrl( string rawUrl, ClientSessionInfo session )
		{
			// Uses the configured host; the internal overload lets callers pass another domain.
			return GenerateUrl( rawUrl, session, AppConfig.TeltaLorHostName );
		}

		internal static string GenerateUrl( string rawUrl, ClientSessionInfo session, string domainToUse )
		{
			var cleansed = rawUrl.ReplaceDelimited( "https://", "/", domainToUse );
			var token = GenerateToken( session );

			var returnUrl = cleansed.GetDelimited( domainToUse, null );
			// Encoding keeps the return URL's own query characters from mixing with this query
			// string.
			var returnParam = "?returnUrl=" + HttpUtility.UrlEncode( returnUrl );

			return string.Format( "https://{0}/sso/{1}{2}", domainToUse, token, returnParam );
		}

		public static string GenerateToken( ClientSessionInfo session )
		{
			var result = Database.GetSQLData_SingleRow( DBConnectionGroup.Default, "EXEC dbo.GetSignOnToken @UserId, @FacilityId",
				"@UserId", session.UserId,
				"@FacilityId", session.FacilityId );

			// A Token value that is not a string throws InvalidCastException here.
			return (string)result["Token"];
		}
	}
}
