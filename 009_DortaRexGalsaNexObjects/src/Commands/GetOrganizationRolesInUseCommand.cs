/*
 * Returns the distinct role ids held by active users of one organization. GetList sends the
 * organization id through DataPortal.Execute, and the caller reads back _rolesFound, which
 * RegisterState carries alongside the id. DataPortal_Execute joins Users to UserRole, keeping
 * users with no TerminationDate and role links not marked deleted.
 */
using System;
using System.Linq;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable, Core.Offline.OfflineClass(ForceRemoteCall = true)]
	public class GetOrganizationRolesInUseCommand : CommandBase
	{
		private Int32 _organizationId = 0;
		private Guid[] _rolesFound = null;

		public static Guid[] GetList(Int32 orgId)
		{
			return DataPortal.Execute<GetOrganizationRolesInUseCommand>( new GetOrganizationRolesInUseCommand() { _organizationId = orgId } )._rolesFound;
		}

		protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, Boolean getState = false)
		{
			base.RegisterState( info, getState );

			GetOrSet( info, "_organizationId", ref _organizationId, getState );
			GetOrSet( info, "_rolesFound", ref _rolesFound, getState );
		}

		protected override void DataPortal_Execute()
		{
			String SQL = @"
SELECT	DISTINCT ur.RoleId
FROM	Users u WITH (NOLOCK)
	INNER JOIN UserRole ur WITH (NOLOCK) ON ur.UserId = u.ContactGUID
WHERE	u.OrganizationId = @OrganizationId
    AND u.TerminationDate IS NULL
    AND ur.IsDeleted = 0";

			// A null RoleId becomes Guid.Empty through the default passed to GetGuid. When no rows
			// match, the Select yields an empty array rather than null.
			_rolesFound = Database.GetSqlData( DBConnectionGroup.Default, SQL,
				"@OrganizationId", _organizationId ).Select( x => x.GetGuid("RoleId", Guid.Empty).Value ).ToArray();
		}
	}
}
