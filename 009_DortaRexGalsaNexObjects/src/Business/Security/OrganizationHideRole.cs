/*
 * Records, for an integer organization id, which role or team GUIDs are hidden, stored as
 * NHibernate-mapped rows of the OrganizationHideRole table. OrganizationHideRoleList fetches every
 * row for one organization through DataPortal and keeps that id. HideRoleOrTeam then creates new
 * rows for it with the Add factory, and ShowRoleOrTeam drops the matching row from the list. Save
 * fills the created or modified audit fields from the logged-in user before calling the base save,
 * and RegisterState on both classes carries the fields through mobile serialization.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using NHibernate;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Security
{
	/// <summary>
	/// Controls what roles/teams will be shown to the organization.
	/// 
	/// If facility didn't use any specific teams, then hide all team roles. There roles are just for internal user management and team lists for staff type of tasks.  
	/// </summary>
	[Serializable()]
	[Class(Table = "OrganizationHideRole", Lazy = false)]
	public class OrganizationHideRole : BusinessBase<OrganizationHideRole>
	{

		#region "Object Data"

		/// <summary>
		/// NHibernate generates the key with the guid.comb generator when the row is saved;
		/// UnsavedValue is how it recognises a row that has not been saved yet.
		/// </summary>
		[Id(0, Name = "_id", Type = "Guid", Access = "field", Column = "ID", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
		[Generator(1, Class = "guid.comb")]
		private Guid _id;


		[Property(Access = "field", Column = "OrganizationId", Type = "Int32")]
		/// <remarks>Is used to tell AppOwner, when it get data from Local facility DB. </remarks>
		private int _organizationId;

		[Property(Access = "field", Column = "RoleId", Type = "Guid")]
		private Guid _roleId;

		[Property(Access = "field", Column = "CreatedByUserId", Type = "Guid", NotNull = false)]
		private Guid? _createdByUserId;

		[Property(Access = "field", Column = "CreatedDateTime", Type = "DateTime", NotNull = false)]
		private DateTime? _createdDateTime;

		[Property(Access = "field", Column = "LastModifiedUserId", Type = "Guid", NotNull = false)]
		private Guid? _lastModifiedUserId;

		[Property(Access = "field", Column = "LastModifiedDateTime", Type = "DateTime", NotNull = false)]
		private DateTime? _lastModifiedDateTime;

		#endregion

		#region "Properites"

		/// <summary>
		/// Both properties are read-only; the fields are filled by Add, by NHibernate field access
		/// and by RegisterState.
		/// </summary>
		public int OrganizationId
		{
			get { return _organizationId; }
		}
		
		public Guid RoleId
		{
			get { return _roleId; }
		} 

		#endregion

		/// <summary>
		/// Only builds the object. Nothing adds it to a list or saves it until the caller does so,
		/// as HideRoleOrTeam does.
		/// </summary>
		public static OrganizationHideRole Add(int organizationId, Guid roleOrTeamGuid)
		{
			OrganizationHideRole ret = new OrganizationHideRole {_organizationId = organizationId, _roleId = roleOrTeamGuid};
			return ret;
		}

		public override void Save(ISession session)
		{
			// Created fields are stamped only on the first save and modified fields only on later
			// ones, so a row never changed after insert keeps null modified fields. Times come
			// from DateTime.Now, the local clock.
			if (IsNew)
			{
				_createdDateTime = DateTime.Now;
				_createdByUserId = UserIdentity.LoggedInUser.ContactGUID;
			}
			else
			{
				_lastModifiedDateTime = DateTime.Now;
				_lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
			}

			base.Save(session);
		}


		#region "Business Base Implementations"
		protected override object GetIdValue()
		{
			return _id;
		}
		#endregion


		#region "Implement simple serialization"

	
		protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_id", ref _id, getState);
			GetOrSet(info, "_organizationId", ref _organizationId, getState);
			GetOrSet(info, "_roleId", ref _roleId, getState);
			GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
			GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
			GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
			GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState); 
		}

		#endregion
	}

	[Serializable()] 
	public class OrganizationHideRoleList : BusinessListBase<OrganizationHideRoleList, OrganizationHideRole>
	{

		#region "Object Data"
		/// <summary>
		/// The organization given to rows created by HideRoleOrTeam. It is set by
		/// GetHiddenRolesAndTeams and RegisterState; otherwise it stays 0.
		/// </summary>
		private int _organizationId;
		#endregion

		
		public static OrganizationHideRoleList GetHiddenRolesAndTeams(int forOrganizationId)
		{
			// Filters on the mapped property name OrganizationId.
			OrganizationHideRoleList ret = DataPortal.Fetch<OrganizationHideRoleList>(new ListCriteria(typeof(OrganizationHideRoleList))
					{
						Filter = ExtraFilter.Equals<int>("OrganizationId", forOrganizationId)
					});
			ret._organizationId = forOrganizationId;
			return ret;
		}

		public void HideRoleOrTeam(Guid roleOrTeamGuid)
		{
			// A role already in the list is not added again, so repeated calls create no duplicate
			// rows in this list.
			if (IsItemHidden(roleOrTeamGuid))
				return;

			OrganizationHideRole role = OrganizationHideRole.Add(_organizationId, roleOrTeamGuid);
			Add(role);
		}

		public void ShowRoleOrTeam(Guid roleOrTeamGuid)
		{
			// Only the first matching item is removed; an unknown GUID does nothing.
			OrganizationHideRole role = Items.FirstOrDefault(x => x.RoleId == roleOrTeamGuid);
			if (role != null)
				Remove(role);
		}

		public bool IsItemHidden(Guid roleOrTeamGuid)
		{
			return Items.FirstOrDefault(x => x.RoleId == roleOrTeamGuid) != null;
		}


		#region "Implement simple serialization"

	
		/// <summary>
		/// Keeps the organization id across serialization, so a deserialized list stamps new rows
		/// with the same organization.
		/// </summary>
		protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_organizationId", ref _organizationId, getState);
		}

		#endregion
	}
}
