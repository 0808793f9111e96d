/*
 * Holds one row of the Role table: a role or team, marked by the "R" or "T" type code, either
 * built in (no organization) or owned by an organization. Permission checks read PermissionsMask,
 * which SecurityHelper.GetSecurityProfile turns into a bool array on first use; that array is
 * cached and also carried by RegisterState. GetIsAllowed indexes that array by right number. The
 * alternate-right and unmapped-right checks both route back through GetIsAllowed with a different
 * right number. The key/value members expose the role name as the key and the title as the display
 * text.
 */
using System;
using DortaRex.GalsaNex.Core;
using System.Data.SqlTypes;
using DortaRex.GalsaNex.Objects.Business.Security;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    [Class(Table = "Role", Lazy = false)]
    public class RoleInfo : ReadOnlyBase<RoleInfo>, IKeyValueItem
    {
        /// <summary>
        /// Primary key from the guid.comb generator, exposed through Id. It is not the value
        /// GetIdValue returns.
        /// </summary>
        [Generator(1, Class = "guid.comb")]
        [Id(Name = "_id", Column = "Id", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        protected Guid _id;

        /// <summary>
        /// Public field holding the role name. Key and GetIdValue return it, and
        /// RoleList.GetByRoleName filters on its column.
        /// </summary>
        [Property(Column = "Role", Type = "String", Length = 20, Access = "field")]
        public string Role = "";

        [Property(Column = "Description", Type = "String", Length = 50, Access = "field")]
        public string Description = string.Empty;

        [Property(Column = "Title", Type = "String", Length = 50, Access = "field")]
        private string _title = string.Empty;

        [Property(Column = "DivisionGuid", Type = "Guid", Access = "field")]
        public Guid? DivisionGuid;

        /// <summary>
        /// A null value here is what IsBuiltIn tests. RoleList.BuiltInRoles also counts 0 as
        /// built-in.
        /// </summary>
        [Property(Column = "OrganizationId", Type = "Int32", Access = "field")]
        public int? OrganizationId;

        /// <summary>
        /// Defaults to "R", so a row or state that never sets it counts as a role. IsRole and
        /// IsTeam compare it case-insensitively through ToUpper.
        /// </summary>
        [Property(Column = "RoleTypeCode", Type = "String", Access = "field")]
        private string _roleTypeCode = "R";

        [Property(Column = "RoleScope", Type = "String", Length = 1, Access = "field")]
        public string RoleScope;

        /// <summary>
        /// Source text for the permission array. Its length is also the boundary
        /// GetIsAllowedByUnmappedRight uses.
        /// </summary>
        [Property(Column = "PermissionsMask", Type = "String", Length = 50, Access = "field")]
        private string _permissionMask;

        #region Business Methods

        /// <summary>
        /// The identity given to the base class is the Role name text, not the Guid in _id.
        /// </summary>
        protected override object GetIdValue()
        {
            return Role;
        }

        public string Title
        {
            get { return _title; }
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // The cached permission array travels with the object. If it arrives null,
            // GetIsAllowed rebuilds it from the mask on the next check.
            GetOrSet(info, "_permissionArray", ref _permissionArray, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "Role", ref Role, getState);
            GetOrSet(info, "Description", ref Description, getState);
            GetOrSet(info, "_title", ref _title, getState);
            GetOrSet(info, "DivisionGuid", ref DivisionGuid, getState);
            GetOrSet(info, "OrganizationId", ref OrganizationId, getState);
            GetOrSet(info, "RoleScope", ref RoleScope, getState);
            GetOrSet(info, "_roleTypeCode", ref _roleTypeCode, getState);
            GetOrSet(info, "_permissionMask", ref _permissionMask, getState);
        }

        #endregion

        #region IKeyValueItem Members

        public string Key
        {
            get { return Role; }
        }

        public string DisplayTitle
        {
            // Falls back to Role only when Title is null. An empty title is returned as it is.
            get { return (Title ?? Role); }
        }

        public bool IsBuiltIn
        {
            get { return !OrganizationId.HasValue; }
        }
        #endregion

        public bool IsRole
        {
            get { return _roleTypeCode.ToUpper() == "R"; }
        }

        public bool IsTeam
        {
            get { return _roleTypeCode.ToUpper() == "T"; }
        }

        /// <summary>
        /// Lazily built from _permissionMask on the first GetIsAllowed call and reused afterwards.
        /// Changing the mask later does not refresh it.
        /// </summary>
        private bool[] _permissionArray;

        public bool GetIsAllowed(SecurityRight right)
        {
            return GetIsAllowed((int)right);
        }

        /// <summary>
        /// Any right number at or beyond the array length is denied rather than throwing. For
        /// example, with a 10-entry array, right 12 returns false.
        /// </summary>
        public bool GetIsAllowed(int right)
        {
            if (_permissionArray == null)
                _permissionArray = SecurityHelper.GetSecurityProfile(new[] { _permissionMask });

            return right < _permissionArray.Length ? _permissionArray[right] : false;
        }

        /// <summary>
        /// Grants access if any right listed in AlternativeRights is allowed, checking them in
        /// order and stopping at the first hit. A null list gives false.
        /// </summary>
        public bool GetIsAllowedByAlternateRight(SecurityInfo info)
        {
            if (info.AlternativeRights != null)
            {
                foreach (var item in info.AlternativeRights)
                {
                    if (GetIsAllowed(item))
                        return true;
                }
            }
            return false;
        }

        public bool GetIsAllowedByUnmappedRight(SecurityInfo info)
        {
            // Applies only to rights that fall beyond the mask text, and only when
            // InheritFromRight is set. For example, with a 40-character mask, Right 45 and
            // InheritFromRight 3, the result is GetIsAllowed(3). With Right 12, the result is
            // false whatever right 3 allows. A null mask counts as length 0.
            return ((int)info.Right) >= (_permissionMask ?? "").Length && info.InheritFromRight.HasValue && GetIsAllowed((int)info.InheritFromRight.Value);
        }

        public Guid Id
        {
            get
            {
                return _id;
            }
        }
    }
}
