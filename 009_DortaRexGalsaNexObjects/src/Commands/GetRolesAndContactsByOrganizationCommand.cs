/*
 * Builds the list of selectable roles, teams and users for a set of organizations, filtered by
 * security rights. GetRolesAndContacts copies the type flags, rights and organizations into
 * serializable lists and runs the command through DataPortal.Execute. DataPortal_Execute gathers
 * roles and contacts per organization, removes duplicates and wraps each one as a FuncRoleSelector
 * in _availableRoles, which the caller receives. Role and team entries are added before user
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable, Core.Offline.OfflineClass(CanCreate = true, CanUpdate = true, PreferSaveRemote = true)]
	public class GetRolesAndContactsByOrganizationCommand : CommandBase
	{
		private FuncRoleType? _roleTypes;
		private MobileList<SecurityRight> _rightsConstrain;
		private MobileList<OrganizationInfoForRoles> _orgInfos;

		private MobileList<IFuncRoleSelector> _availableRoles = new MobileList<IFuncRoleSelector>();

		private GetRolesAndContactsByOrganizationCommand() { }

		private GetRolesAndContactsByOrganizationCommand(FuncRoleType? roleTypes, IEnumerable<SecurityRight> rightsConstrain, IEnumerable<OrganizationInfoForRoles> orgInfos)
		{
			_roleTypes = roleTypes;
			_rightsConstrain = new MobileList<SecurityRight>(rightsConstrain);
			_orgInfos = new MobileList<OrganizationInfoForRoles>(orgInfos);
		}

		public static List<IFuncRoleSelector> GetRolesAndContacts(FuncRoleType? roleTypes, IEnumerable<SecurityRight> rightsConstrain, IEnumerable<OrganizationInfoForRoles> orgInfos)
		{
			return DataPortal.Execute(new GetRolesAndContactsByOrganizationCommand(roleTypes, rightsConstrain, orgInfos))._availableRoles;
		}

		protected override void DataPortal_Execute()
		{
			// Rights are checked only for entries of the requested kind. If the Role flag is
			// absent, teams are checked when the Team flag is set; otherwise roles are checked,
			// and every other entry passes. Example: with Team only, a team must allow every
			// listed right, while a plain role passes untouched. A null _roleTypes makes the Role
			// test compare null with None, which is false, so roles are the ones checked.
			Func<RoleInfo, Boolean> rightsFilter = (roleInfo) =>
				{
					if ( (_roleTypes & FuncRoleType.Role) == FuncRoleType.None
						? ( (_roleTypes & FuncRoleType.Team) != FuncRoleType.None && roleInfo.IsTeam )
						: roleInfo.IsRole )
					{
						// An empty rights list lets any entry of the checked kind through.
						return _rightsConstrain.Any() ? _rightsConstrain.All(roleInfo.GetIsAllowed) : true;
					}
					return true;  // roleInfo is not the correct type (Role/Team)
				};

			List<RoleInfo> roleInfos = new List<RoleInfo>();
			List<ContactInfo> contactInfos = new List<ContactInfo>();

			// ToDictionary throws if two entries share an OrganizationId. The dictionary also
			// supplies organization names when the selectors are built.
			Dictionary<Int32, OrganizationInfoForRoles> orgs = _orgInfos.ToDictionary(org => org.OrganizationId, org => org);
			foreach ( KeyValuePair<Int32, OrganizationInfoForRoles> orgPair in orgs )
			{
				// Under lifted operators a null _roleTypes gives null, which is not equal to None,
				// so a null value fetches both roles and users.
				if ( (_roleTypes & FuncRoleType.Role) != FuncRoleType.None || (_roleTypes & FuncRoleType.Team) != FuncRoleType.None )
				{
					IEnumerable<RoleInfo> orgRoles = RoleList.GetForOrg(orgPair.Value).Where(rightsFilter);
					roleInfos.AddRange(orgRoles);
				}

				if ( (_roleTypes & FuncRoleType.User) != FuncRoleType.None )
				{
					// Only the first listed right constrains the contact query; the value is null
					// when the rights list is empty.
					SecurityRight? firstRight = _rightsConstrain.Any() ? _rightsConstrain.First() : (SecurityRight?)null;
					ContactList contactList = ContactList.GetListForOrganizationWithSecurityRight(orgPair.Key, true, firstRight);
					contactInfos.AddRange(contactList);
				}
			}

			// Duplicates are dropped with the given comparers. A role with no organization gets an
			// empty name. A role whose organization id is not among the supplied organizations
			// makes the orgs indexer throw.
			_availableRoles.AddRange(roleInfos.Distinct(RoleInfoComparer.Default)
																	.Select(roleInfo => new FuncRoleSelector(roleInfo.Id, roleInfo.IsRole ? FuncRoleType.Role : FuncRoleType.Team,
																																					 roleInfo.DisplayTitle, roleInfo.Description,
																																					 roleInfo.OrganizationId.HasValue ? orgs[roleInfo.OrganizationId.Value].OrganizationName : String.Empty,
																																					 roleInfo.OrganizationId, roleInfo)));

			// Users are shown as last name, a space, then first name, with Title as the
			// description. Their organization name comes from the same orgs lookup.
			_availableRoles.AddRange(contactInfos.Distinct(ContactInfoComparer.Default)
																		.Select(contactInfo => new FuncRoleSelector(contactInfo.ContactGUID, FuncRoleType.User,
																																					 contactInfo.LastName + " " + contactInfo.FirstName, contactInfo.Title,
																																					 orgs[contactInfo.OrganizationId].OrganizationName, contactInfo.OrganizationId, contactInfo)));
		}

		protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, Boolean getState = false)
		{
			base.RegisterState( info, getState );

			GetOrSet( info, "_roleTypes", ref _roleTypes, getState );
			GetOrSet( info, "_rightsConstrain", ref _rightsConstrain, getState );
			GetOrSet( info, "_orgInfos", ref _orgInfos, getState );
			GetOrSet( info, "_availableRoles", ref _availableRoles, getState );
		}
	}
}
