/*
 * Loads the contacts assigned to a role within one organization. Either GetUsersInfo overload
 * builds a command holding a role id and an organization id and runs it through
 * DataPortal.Execute. DataPortal_Execute runs the SQL text kept in the resources, reads each row
 * into a ContactInfo and appends it to _list, which RegisterState carries back to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Core.Serialization.Mobile;



namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable()]
	public class GetUsersForRoleCommand : CommandBase
	{
		private Guid _roleId;
		private Int32 _orgId;
		private MobileList<ContactInfo> _list = new MobileList<ContactInfo>();

		private GetUsersForRoleCommand() { }

		private GetUsersForRoleCommand(Guid roleId, Int32 orgId)
		{
			_roleId = roleId;
			_orgId = orgId;
		}

		public static IEnumerable<ContactInfo> GetUsersInfo(Business.Security.Role role)
		{

			// A role without its own organization falls back to the current facility's
			// organization, then the current pharmacy's, then the current organization's. The
			// first of the facility and pharmacy that is not null wins, and the organization is
			// used only when both are null.
			Int32? orgId = role.OrganizationId;
			if ( ! orgId.HasValue )
			{
				if ( EnvironmentInfo.CurrentFacility != null )
				{
					orgId = EnvironmentInfo.CurrentFacility.OrganizationId;
				}
				else if ( EnvironmentInfo.CurrentPharmacy != null )
				{
					orgId = EnvironmentInfo.CurrentPharmacy.OrganizationId;
				}
				else
				{
					orgId = EnvironmentInfo.CurrentOrganization.OrganizationId;
				}
			}
			return DataPortal.Execute<GetUsersForRoleCommand>( new GetUsersForRoleCommand( role.Id, orgId.Value ) )._list;
		}


		public static IEnumerable<ContactInfo> GetUsersInfo(Guid roleId, Int32 orgId)
		{
			return DataPortal.Execute<GetUsersForRoleCommand>( new GetUsersForRoleCommand( roleId, orgId ) )._list;
		}

		protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, Boolean getState = false)
		{
			base.RegisterState( info, getState );

			GetOrSet( info, "_roleId", ref _roleId, getState );
			GetOrSet( info, "_orgId", ref _orgId, getState );
			GetOrSet( info, "_list", ref _list, getState );
		}


		protected override void DataPortal_Execute()
		{
			using ( IDbConnection connection = DBMgr.GetDBConnection() )
			{
				using ( IDbCommand command = connection.CreateCommand() )
				{
					command.CommandText = Properties.Resources.SQLGetContactListForRoleInOrganization;
					command.CommandType = CommandType.Text;

					// These parameter names must match the names used in the resource query, which
					// filters on both the role and the organization.
					Database.BuildCommandParameters( command,
																					 "@roleId", _roleId,
																					 "@orgId", _orgId );

					using ( SafeDataReader reader = new SafeDataReader( command.ExecuteReader() ) )
					{
						// Each row becomes one ContactInfo in read order; no rows leaves _list
						// empty rather than null.
						while ( reader.Read() )
						{
							_list.Add( new ContactInfo( reader ) );
						}
					}
				}

				connection.Close();

			}
		}


	}

}
