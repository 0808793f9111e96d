using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.ReadOnly;
using NHibernate;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Security
{
	/// <summary>
	/// Linking user to one of his roles. Also use to link roles to team.
	/// </summary>
	[Serializable()]
	[Class(Table = "UserRole", Lazy = false)]
	public class UserRole : BusinessBase<UserRole>
	{

		#region "Object Data"

		[Id(0, Name = "_id", Type = "Guid", Access = "field", Column = "ID", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
		[Generator(1, Class = "guid.comb")]
		private Guid _id;


		[Property(Access = "field", Column = "UserId", Type = "Guid")]
		/// <summary>
		/// The userGUID that make up the relationship 
		/// </summary>
		private Guid _userId;

		[Property(Access = "field", Column = "RoleId", Type = "Guid")]
		/// <summary>
		/// This is an "AppSecurityRole" GUID 
		/// </summary>
		/// <remarks>We are using GUIDs instead of Description so that we could support multiple-languages, in future. </remarks>
		private Guid _roleId;

		[Property(Access = "field", Column = "CreatedByUserId", Type = "Guid", NotNull = false)]
		private Guid? _createdByUserId;

		[Property(Access = "field", Column = "CreatedDateTime", Type = "DateTime", NotNull = false)]
		private DateTime? _createdDateTime;

		[Property(Access = "field", Column = "LastModifiedUserId", Type = "Guid", NotNull = false)]
		private Guid? _lastModifiedUserId;

		[Property(Access = "field", Column = "LastModifiedDateTime", Type = "DateTime", NotNull = false)]
		private DateTime? _lastModifiedDateTime;

		[Property(Access = "field", Column = "IsDeleted", Type = "Boolean")]
		/// <summary>
		/// In the UI, instead of deleing a role/team give user the ability to turn it on/off.
		/// 
		/// The rule: at login time, user is given all those roles/team in which this value is false. 
		/// This value is for display only. This propert could be removed. 
		/// </summary>
		private bool _isMarkedDeleted;
		 
		#endregion

		#region "Properites"

		
		public Guid UserId
		{
			get { return _userId; }
		}

		public Guid RoleId
		{
			get { return _roleId; }
		}


		public bool IsMarkedDeleted
		{
			get { return _isMarkedDeleted; }
		}
		/// <summary>
		/// If is Not Deleted then it is Li True 
		/// </summary>
		/// <value><c>true</c> if this instance is link active; otherwise, <c>false</c>.</value>
		public bool IsLinkActive
		{
			get { return !(_isMarkedDeleted); }
		} 
		#endregion

		public static UserRole Add(Guid userId, Guid roleOrTeamGuid)
		{
			var ret = new UserRole {_userId = userId, _roleId = roleOrTeamGuid};
			return ret;
		}
		/// <summary>
		/// Turns a switched-off link back on; SetPropertyValue marks the object changed so the save
		/// writes it.
		/// </summary>
		public void Restore()
		{
			this.SetPropertyValue(ref _isMarkedDeleted, false, "IsDeleted");
		}

		/// <summary>
		/// Only flags the link; the row stays in the table.
		/// </summary>
		public void Remove()
		{
			this.SetPropertyValue(ref _isMarkedDeleted, true, "IsDeleted");

		}
		/// <summary>
		/// Stamps created fields on insert and modified fields on update from the logged-in user.
		/// </summary>
		public override void Save(ISession session)
		{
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
			GetOrSet(info, "_userId", ref _userId, getState);
			GetOrSet(info, "_roleId", ref _roleId, getState);
			GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
			GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
			GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
			GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
			GetOrSet(info, "_isMarkedDeleted", ref _isMarkedDeleted, getState);
		}

		#endregion
	}


	[Serializable()] 
	public class UserRoleList : BusinessListBase<UserRoleList, UserRole>
	{

		#region "Object Data"

		/// <summary>
		/// Only one of these is set, by the factory used; it decides whether AddUserToRole or
		/// AddRoleToUser can work.
		/// </summary>
		private Guid? _userId;
		private Guid? _roleId;
		
		#endregion

		public static UserRoleList GetUsersLinkedToRole(Guid forRoleId)
		{
			UserRoleList ret = DataPortal.Fetch<UserRoleList>(new ListCriteria(typeof(UserRoleList))
				{
					Filter = ExtraFilter.Equals("RoleId", forRoleId)
				});

			ret._roleId = forRoleId;
			return ret;
		}

		public static UserRoleList GetRolesLinkedToUser(Guid forUserId)
		{
			UserRoleList ret;
			// An empty user id returns an empty new list with no database fetch; the links it
			// collects for a new user are moved to the saved user's id with CloneForUserId.
			if (forUserId == Guid.Empty)
				ret = new UserRoleList();
			else
				ret = DataPortal.Fetch<UserRoleList>(new ListCriteria(typeof(UserRoleList))
					{
						Filter = ExtraFilter.Equals("UserId", forUserId)
					});

			ret._userId = forUserId;
			return ret;

		}


		/// <summary>
		/// Switched-off links also count, since the fetch does not filter on IsDeleted.
		/// </summary>
		public static bool IsUserLinkedToAnyRoles(Guid userId, IEnumerable<Guid> roles)
		{
			var userRoles = GetRolesLinkedToUser(userId).Select(ur => ur.RoleId).ToSet();

			return roles.Any(r => userRoles.Contains(r));
		}



		/// <summary>
		/// Unknown role names throw before the user's links are read; any existing link, even a
		/// switched-off one, stops the built-in role being added.
		/// </summary>
		public static void AddBuiltInIfNoRoleAssigned(Guid userId, string builtInRoleName)
		{
			RoleInfo role = RoleList.GetBuiltIn("F").FirstOrDefault(x => x.Role == builtInRoleName);
			if (role == null)
				throw new Exception("Unknown Built-In role : " + builtInRoleName);

			var roles = GetRolesLinkedToUser(userId);
			if ((roles.Any()))
				return;

			roles.AddRoleToUser(role.Id);

			roles.Save();
		}

		/// <summary>
		/// Does nothing on a list not fetched by role; an existing link for the user is restored,
		/// not duplicated.
		/// </summary>
		public void AddUserToRole(Guid userId)
		{

			if (!_roleId.HasValue)
				return;

			UserRole role = Items.FirstOrDefault(x => x.RoleId == _roleId.Value && x.UserId == userId);
			if (role != null)
			{ 
					role.Restore();
				return;

			}

			role = UserRole.Add(userId, _roleId.Value);
			Add(role);

			}


		/// <summary>
		/// Does nothing on a list not fetched by user; an existing link for the role is restored,
		/// not duplicated.
		/// </summary>
		public void AddRoleToUser(Guid roleId)
		{

			if (!_userId.HasValue)
				return;

			UserRole role = Items.FirstOrDefault(x => x.UserId == _userId.Value && x.RoleId == roleId);
			if (role != null)

			{
				 
					role.Restore(); 
				return;

			}

			role = UserRole.Add(_userId.Value, roleId);
			Add(role);

		}


		/// <summary>
		/// Switches off only the first matching link.
		/// </summary>
		public void DeleteWhereUserId(Guid userId)
		{
			UserRole role = Items.FirstOrDefault(x => x.UserId == userId);
			if (role != null)
				role.Remove(); 
		}

		public void DeleteWhereRoleId(Guid roleId)
		{

			UserRole role = Items.FirstOrDefault(x => x.RoleId == roleId);
			if (role != null)
				role.Remove(); 
		}

		/// <summary>
		/// Copies only active links, as new unsaved rows for the other user.
		/// </summary>
		public UserRoleList CloneForUserId(Guid userContactGuid)
		{
			UserRoleList ret = new UserRoleList();
			ret._userId = userContactGuid;


			foreach (var l in this.Where(x=>x.IsLinkActive))
				ret.AddRoleToUser(l.RoleId);
			
			return ret;
		}

		#region "Implement simple serialization"

	
		protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_userId", ref _userId, getState);
			GetOrSet(info, "_roleId", ref _roleId, getState);
		}

		#endregion
	}

}
