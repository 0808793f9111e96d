/*
 * Role is an NHibernate-mapped business object for a role or team: its name, title, organization
 * and division owner, scope, permission mask, report access and audit fields. Permission checks
 * decode the PermissionsMask string into a lazily cached bool array through SecurityHelper, and
 * SetIsAllowed encodes the array back into the mask. Report access is either a blanket
 * AllowAllReports flag, a per-index character mask, or a pipe-separated list of group names. New
 * instances come from the static Create methods, which check the EditRoles right and reject
 * duplicate names through ExistsCommand. Save checks rights, trims report data and stamps audit
 * fields, and RegisterState lists the fields for mobile serialization.
 */
using System;
using System.Linq;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Validation;

namespace DortaRex.GalsaNex.Objects.Business.Security
{
	/// <summary>
	/// Represents an user role.
	/// </summary>
	/// <remarks>
	/// <h2>Security Rights</h2>
	/// Only users with the <c>GalsaNexRoleEdit</c> right are allowed to create or save Roles.  
	/// Only users with the <c>GalsaNexRoleView</c> right are allowed to load a role.
	/// <br/>
	/// <br/>
	/// <h2>Authroization</h2>
	/// See <see cref="Auth"/> for information to how users are authenticated and authorized.
	/// </remarks>
	[Serializable]
	[Class(Table = "Role", Lazy = false)]
	[MapToDatabase(DBConnectionGroup.Default)]
	public class Role : BusinessBase<Role>
	{
		/// <summary>
		/// Decoded form of _permissionMask, filled on first use by GetIsAllowed or SetIsAllowed. It
		/// has no mapping attribute, so a loaded role starts with null here and rebuilds it from
		/// the mask on demand.
		/// </summary>
		private bool[] _permissionArray;

		/// <summary>
		/// Guid.Empty is the unsaved value, so a role keeps an empty id until NHibernate assigns a
		/// guid.comb value on first save.
		/// </summary>
		[Id(Name = "_id", Column = "Id", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
		[Generator(1, Class = "guid.comb")]
		protected Guid _id = Guid.Empty;

		[Property(Column = "Role", Type = "String", Length = 20, Access = "field")]
		private string _roleName = "";

		[Property(Column = "Description", Type = "String", Length = 200, Access = "field")]
		private string _description = "";

		[Property(Column = "Title", Type = "String", Length = 50, Access = "field")]
		public string _title = string.Empty;

		[Property(Column = "PermissionsMask", Type = "String", Length = 50, Access = "field")]
		private string _permissionMask;

		[Property(Column = "DivisionGuid", Type = "Guid", Access = "field", NotNull = false)]
		private Guid? _divisionGuid;

		[Property(Column = "OrganizationId", Type = "Int32", Access = "field", NotNull = false)]
		private int? _organizationId;

		[Property(Column = "RoleScope", Type = "String", Length = 1, Access = "field")]
		private string _roleScope;

		[Property(Column = "AllowAllReports", Type = "Boolean", Access = "field")]
		private bool _allowAllReports;

		[Property(Column = "AllowReportGroups", Type = "String", Access = "field")]
		private string _allowedGroups;

		[Property(Column = "ReportsPermissionsMask", Type = "String", Access = "field")]
		private string _reportMask;

		[Property(Column = "RoleTypeCode", Type = "String", Access = "field")]
		private string _roleTypeCode = "R";

		[Property(Column = "CreatedByUserId", Type = "Guid", Access = "field", NotNull = false)]
		private Guid? _createdByUserId;

		[Property(Column = "CreatedDateTime", Type = "DateTime", Access = "field", NotNull = false)]
		private DateTime? _createdDateTime;

		[Property(Column = "LastModifiedUserId", Type = "Guid", Access = "field", NotNull = false)]
		private Guid? _lastModifiedUserId;

		[Property(Column = "LastModifiedDateTime", Type = "DateTime", Access = "field", NotNull = false)]
		private DateTime? _lastModifiedDateTime;

		[Property(Column = "IsDeleted", Type = "Boolean", Access = "field")]
		private bool _isDeleted;

		#region Business Methods

		/// <summary>
		/// Instances come only from the static Create methods or from the data layer, because the
		/// constructor is protected.
		/// </summary>
		protected Role()
		{
			ValidationRules.CheckRules();
		}

		[Obsolete("The way user is connected to role was changed. Use UserRoleList to get all assigned to user roles.")]
		public string RoleName => this.GetPropertyValue_Fast(_roleName);

		public string Description
		{
			get => this.GetPropertyValue_Fast(_description);
			// Null is stored as an empty string, so Description never returns null through this
			// setter.
			set => this.SetPropertyValue(ref _description, value ?? "", "Description");
		}

		protected override object GetIdValue()
		{
			return _id;
		}
		#endregion

		/// <summary>
		/// Gets or sets the Role's title.
		/// </summary>
		/// <value>The title.</value>
		/// <remarks>May return <c>null</c>.</remarks>
		public string Title
		{
			get => this.GetPropertyValue_Fast(_title);
			set => this.SetPropertyValue(ref _title, value, "Title");
		}

		public int? OrganizationId
		{
			get => this.GetPropertyValue_Fast(_organizationId);
			set => this.SetPropertyValue(ref _organizationId, value, "OrganizationId");
		}

		public Guid? DivisionGuid
		{
			get => this.GetPropertyValue_Fast(_divisionGuid);
			set => this.SetPropertyValue(ref _divisionGuid, value, "DivisionGuid");
		}

		public string PermissionsMask
		{
			get => this.GetPropertyValue_Fast(_permissionMask);
			private set => this.SetPropertyValue(ref _permissionMask, value, "PermissionsMask");
		}

		public bool AllowAllReports
		{
			get => this.GetPropertyValue_Fast(_allowAllReports);
			set => this.SetPropertyValue(ref _allowAllReports, value, "AllowAllReports");
		}

		/// <summary>
		/// A role counts as built in when no real division is set and the organization is unset or
		/// zero. For example, division null with organization 0 is built in, while organization 5
		/// is not. Save uses this to choose which edit right to check.
		/// </summary>
		public bool IsBuiltInRole => (!(_divisionGuid.HasValue && _divisionGuid.Value != Guid.Empty)) && ((_organizationId.HasValue ? _organizationId == 0 : true));

		/// <summary>
		/// Create and CreateCopy store only "R" or "T", and the comparison ignores case.
		/// </summary>
		public bool IsRole => _roleTypeCode.ToUpper() == "R";

		public bool IsTeam => _roleTypeCode.ToUpper() == "T";

		public bool IsActive => !_isDeleted;

		/// <summary>
		/// Each character of _reportMask stands for one report security index, and only 'A' grants
		/// access. For example, with mask " A", index 1 is allowed, while index 5 is denied because
		/// the mask is shorter.
		/// </summary>
		public bool GetReportAllowed(int securityIndex)
		{
			return
				!string.IsNullOrEmpty(_reportMask)
				&& _reportMask.Length > securityIndex
				&& _reportMask[securityIndex] == 'A';
		}

		/// <summary>
		/// The stored groups are upper-cased and split on '|', so the lookup upper-cases the name
		/// first. A null name is treated as an empty string.
		/// </summary>
		public bool GetReportAllowed(string groupName)
		{
			if (!string.IsNullOrEmpty(_allowedGroups))
				return Array.IndexOf<string>(_allowedGroups.Split('|'), (groupName ?? "").ToUpper()) >= 0;
			return false;
		}

		/// <summary>
		/// The index must not be negative. A null or short mask is padded with spaces, which means
		/// denied, so that the index exists. For example, a null mask with index 3 becomes four
		/// spaces, and allowing it gives "   A".
		/// </summary>
		public void SetReportAllowed(int securityIndex, bool allowed)
		{
			if (string.IsNullOrEmpty(_reportMask))
				_reportMask = new string(' ', securityIndex + 1);
			if (_reportMask.Length <= securityIndex)
				_reportMask = _reportMask + new string(' ', securityIndex - _reportMask.Length + 1);

			var chars = _reportMask.ToCharArray();
			var m = (allowed ? 'A' : ' ');
			// PropertyHasChanged runs only when the character actually changes, so padding by
			// itself does not raise a change.
			if (m != chars[securityIndex])
			{
				chars[securityIndex] = m;
				_reportMask = new string(chars);
				PropertyHasChanged();
			}
		}

		public void SetReportAllowed(string groupName, bool allowed)
		{
			// The list is rebuilt only when the state must flip. When a change is needed,
			// groupName must be non-null because it is upper-cased before the list is searched.
			if (allowed != GetReportAllowed(groupName))
			{
				var groups = new System.Collections.Generic.List<string>((_allowedGroups ?? "").Split('|'));
				groupName = groupName.ToUpper();
				// add
				if (allowed && !groups.Contains(groupName))
				{
					groups.Add(groupName.ToUpper());
					PropertyHasChanged();
				}
				// remove
				else if (!allowed && groups.Contains(groupName))
				{
					groups.Remove(groupName);
					PropertyHasChanged();
				}

				// An empty list is stored as null rather than an empty string.
				_allowedGroups = groups.Count == 0 ? null : string.Join("|", groups.ToArray());
			}
		}

		/// <summary>
		/// Returns <c>true</c> if the role's permissions contains the right.
		/// </summary>
		public bool GetIsAllowed(global::GalsaNex.Security.SecurityRight right)
		{
			return GetIsAllowed((int)right);
		}

		/// <summary>
		/// Returns <c>true</c> if the role's permissions contains the right.
		/// </summary>
		public bool GetIsAllowed(int right)
		{
			// The cache is built once from PermissionsMask and reused by later checks.
			// SetIsAllowed keeps it in step with the mask.
			if (_permissionArray == null)
				_permissionArray = global::GalsaNex.Security.SecurityHelper.GetSecurityProfile(new[] { PermissionsMask });

			// Rights numbered beyond the decoded profile are denied rather than throwing.
			if (right >= _permissionArray.Length)
				return false;

			return _permissionArray[right];
		}

		/// <summary>
		/// Returns true when any of the right's alternative rights is granted. The right's
		/// SecurityInfo is looked up first, and the other overload below skips that lookup when the
		/// caller already has the info.
		/// </summary>
		public bool GetIsAllowedByAlternateRight(global::GalsaNex.Security.SecurityRight right)
		{
			global::GalsaNex.Security.SecurityInfo info = global::GalsaNex.Security.SecurityHelper.LookupInfo(right);
			if (info.AlternativeRights != null)
			{
				foreach (global::GalsaNex.Security.SecurityRight r in info.AlternativeRights)
				{
					if (GetIsAllowed(r))
						return true;
				}
			}
			return false;
		}

		public bool GetIsAllowedByAlternateRight(global::GalsaNex.Security.SecurityInfo info)
		{
			if (info.AlternativeRights != null)
			{
				foreach (global::GalsaNex.Security.SecurityRight r in info.AlternativeRights)
				{
					if (GetIsAllowed(r))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the inherited right's result only when the right's number is at or past the
		/// mask's length and an InheritFromRight is set. For example, with a 10-character mask,
		/// right 12 inheriting from right 3 returns GetIsAllowed(3). Rights already covered by the
		/// mask return false here.
		/// </summary>
		public bool GetIsAllowedByUnmappedRight(global::GalsaNex.Security.SecurityInfo info)
		{
			if ((int)info.Right >= (PermissionsMask ?? "").Length)
			{
				if (info.InheritFromRight.HasValue)
					return GetIsAllowed((int)info.InheritFromRight.Value);
			}

			return false;
		}

		/// <summary>
		/// Sets the role's permission to either allow or deny the requested permission.
		/// </summary>
		public void SetIsAllowed(global::GalsaNex.Security.SecurityRight right, bool allow)
		{
			if (_permissionArray == null)
				_permissionArray = global::GalsaNex.Security.SecurityHelper.GetSecurityProfile(new[] { PermissionsMask });

			int r = (int)right;
			// The array grows to r + 1 entries, copying the old values, so that the index is
			// valid. Any new entries start as false.
			if (_permissionArray.Length <= r)
			{
				bool[] temp = new bool[r + 1];
				Array.Copy(_permissionArray, temp, _permissionArray.Length);
				_permissionArray = temp;
			}
			if (_permissionArray[r] != allow)
			{
				_permissionArray[r] = allow;
				// The mask is re-encoded only on an actual change. The array is then decoded again
				// from the new mask, so the cache matches exactly what will be stored.
				PermissionsMask = global::GalsaNex.Security.SecurityHelper.GetSecurityProfileAsString(_permissionArray);
				_permissionArray = global::GalsaNex.Security.SecurityHelper.GetSecurityProfile(new[] { PermissionsMask });
			}
		}

		public string RoleScope
		{
			get => this.GetPropertyValue_Fast(_roleScope);
			set => this.SetPropertyValue(ref _roleScope, value, "RoleScope");
		}

		/// <summary>
		/// Saves the contents of the object to the database.
		/// </summary>
		public override Role Save()
		{
			// Editing a built-in role requires EditBuiltInRoles, and any other role requires
			// EditRoles. CheckAllowed runs before any fields are touched.
			if (IsBuiltInRole)
				CheckAllowed(global::GalsaNex.Security.SecurityRight.EditBuiltInRoles);
			else
				CheckAllowed(global::GalsaNex.Security.SecurityRight.EditRoles);

			// With AllowAllReports set, the per-report mask and group list are cleared on every
			// save.
			if (_allowAllReports)
			{
				// blanks this out to reduce excess data
				_reportMask = null;
				_allowedGroups = null;
			}

			// New roles get creation stamps and are marked not deleted. Existing roles get
			// modification stamps, taken from the logged-in user's ContactGUID and local time.
			if (IsNew)
			{
				// record the created by user
				_createdDateTime = DateTime.Now;
				_createdByUserId = UserIdentity.LoggedInUser.ContactGUID;
				_isDeleted = false;
			}
			else
			{
				// record the modified by user
				_lastModifiedDateTime = DateTime.Now;
				_lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
			}

			return base.Save();
		}

		/// <summary>
		/// Deletion only sets the flag that IsActive reads. MarkDirty makes sure a later Save
		/// writes it.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			MarkDirty();
		}

		public override bool IsValid => base.IsValid;

		public override bool IsDirty => base.IsDirty;

		public Guid Id => _id;

		protected override void AddBusinessRules()
		{
			// Description is limited to 50 characters by this rule, and the validation runs
			// through ValidationRules.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs(nameof(Description), 50));
		}

		#region Criteria

		/// <summary>
		/// Creates a new role and provides some basic defaults.
		/// </summary>
		/// <param name="role">Name of the role.</param>
		private static Role Create(string role)
		{
			// The right is checked before the existence query, and a duplicate name throws
			// ArgumentException before any instance is built.
			CheckAllowed(global::GalsaNex.Security.SecurityRight.EditRoles);

			if (Exists(role))
				throw new System.ArgumentException("Role already exists.");

			Role r = new Role();
			r._roleName = role;
			return r;
		}

		/// <summary>
		/// The values are written straight to the fields, bypassing the property setters. isRole
		/// chooses between type code "R" and "T".
		/// </summary>
		public static Role Create(string role, int orgId, Guid? divisionGuid, string roleScope, bool isRole)
		{
			Role r = Create(role);
			r._organizationId = orgId;
			r._divisionGuid = divisionGuid;
			r._roleScope = roleScope;
			r._roleTypeCode = isRole ? "R" : "T";
			return r;
		}

		public static Role CreateCopy(string role, int orgId, Guid? divisionGuid, string roleScope, Role sourceRole)
		{
			Role r = Create(role);
			r._organizationId = orgId;
			r._divisionGuid = divisionGuid;
			r._roleScope = roleScope;
			r._roleTypeCode = sourceRole._roleTypeCode;
			r._allowAllReports = sourceRole._allowAllReports;
			r._allowedGroups = sourceRole._allowedGroups;
			// The cached permission array is cloned, so that later SetIsAllowed calls on the copy
			// leave the source's cache alone. The mask string is shared as it stands.
			r._permissionArray = (bool[])sourceRole._permissionArray?.Clone();
			r._permissionMask = sourceRole._permissionMask;
			r._reportMask = sourceRole._reportMask;
			r._description = sourceRole._description;
			// The title goes through the Title setter. A null source title yields "Copy of ".
			r.Title = "Copy of " + sourceRole.Title;
			return r;
		}

		/// <summary>
		/// Retieves an existing role.
		/// </summary>
		/// <param name="role">The role to be fetched.</param>
		/// <returns></returns>
		public static Role Get(Guid role)
		{
			// Loads the role by id through the data portal, using IdentityCriteria.
			return DataPortal.Fetch<Role>(new IdentityCriteria(typeof(Role), role));
		}

		protected override void Init()
		{
			base.Init();
		}

		public override void Save(NHibernate.ISession session)
		{
			base.Save(session);
		}

		#endregion

		#region Exists helpers

		/// <summary>
		/// Returns <c>true</c> if a role with the given name exists.
		/// </summary>
		public static bool Exists(string role)
		{
			// Runs ExistsCommand through the data portal and returns the flag it sends back.
			return DataPortal.Execute<ExistsCommand>(new ExistsCommand(role)).Exists;
		}

		[Serializable]
		internal class ExistsCommand : CommandBase
		{
			private string _role;
			private bool _exists;

			// exists from the command is meaningless if the role does not exist because an exception will be thrown
			public bool Exists => _exists;

			private ExistsCommand()
			{ /* require use of overloaded constructor*/ }

			public ExistsCommand(string role)
			{
				_role = role;
			}

			protected override void DataPortal_Execute()
			{
				try
				{
					// The RoleList is filtered on the ROLE column equal to the name, and the
					// result is true when at least one row comes back. Any exception during the
					// fetch is caught and reported as false.
					_exists = true;
					var test = Core.DataPortal.Fetch<ReadOnly.RoleList>(new Core.ListCriteria(typeof(ReadOnly.RoleList))
					{
						Filter = Core.Sql.Filtration.ExtraFilter.Equals<string>("ROLE", _role)
					});
					_exists = (test.FirstOrDefault() != null);
				}
				catch
				{
					_exists = false;
				}
			}

			protected override void RegisterState(SerializationInfo info, bool getState = false)
			{
				base.RegisterState(info, getState);

				// Both fields are registered, so the name travels to the data portal and the
				// result travels back.
				GetOrSet(info, nameof(_role), ref _role, getState);
				GetOrSet(info, nameof(_exists), ref _exists, getState);
			}

		}

		#endregion Exists helpers

		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);

			// The cached permission array is serialized along with the mapped fields. A
			// transferred copy therefore keeps any decoded or edited permissions without decoding
			// the mask again.
			GetOrSet(info, nameof(_permissionArray), ref _permissionArray, getState);
			GetOrSet(info, nameof(_id), ref _id, getState);
			GetOrSet(info, nameof(_roleName), ref _roleName, getState);
			GetOrSet(info, nameof(_description), ref _description, getState);
			GetOrSet(info, nameof(_title), ref _title, getState);
			GetOrSet(info, nameof(_permissionMask), ref _permissionMask, getState);
			GetOrSet(info, nameof(_divisionGuid), ref _divisionGuid, getState);
			GetOrSet(info, nameof(_organizationId), ref _organizationId, getState);
			GetOrSet(info, nameof(_roleScope), ref _roleScope, getState);
			GetOrSet(info, nameof(_allowAllReports), ref _allowAllReports, getState);
			GetOrSet(info, nameof(_allowedGroups), ref _allowedGroups, getState);
			GetOrSet(info, nameof(_reportMask), ref _reportMask, getState);
			GetOrSet(info, nameof(_roleTypeCode), ref _roleTypeCode, getState);
			GetOrSet(info, nameof(_createdByUserId), ref _createdByUserId, getState);
			GetOrSet(info, nameof(_createdDateTime), ref _createdDateTime, getState);
			GetOrSet(info, nameof(_lastModifiedUserId), ref _lastModifiedUserId, getState);
			GetOrSet(info, nameof(_lastModifiedDateTime), ref _lastModifiedDateTime, getState);
			GetOrSet(info, nameof(_isDeleted), ref _isDeleted, getState);
		}
	}
}
