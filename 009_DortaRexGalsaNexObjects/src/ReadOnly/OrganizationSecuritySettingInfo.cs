/*
 * Maps one organisation's password policy from the OrganizationSecuritySetting table into a
 * read-only object, and looks it up by organisation. NHibernate fills the private fields directly
 * through field access. The public getters expose those fields, and through them the class serves
 * as IPasswordSettings. RegisterState copies the same fields to or from SerializationInfo, so a
 * fetched setting keeps its values when it is moved as a mobile object.
 * OrganizationSecuritySettingList.Get fetches the rows whose OrganizationId matches and hands back
 * the first one.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Security;
using NHibernate.Mapping.Attributes;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    [Class(Table = "OrganizationSecuritySetting", Lazy = false)]
    public class OrganizationSecuritySettingInfo : ReadOnlyBase<OrganizationSecuritySettingInfo>, IPasswordSettings
    {
        /// <summary>
        /// An empty Guid marks an unsaved row, so NHibernate's guid.comb generator assigns the key
        /// on insert.
        /// </summary>
        [Id(Name = "_id", Access = "field", Column = "Id", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        protected Guid _id;

        /// <summary>
        /// The numbers in the Property attributes set the order in which the generated mapping
        /// lists the columns; each column is NOT NULL.
        /// </summary>
        [Property(2, Column = "OrganizationId", Type = "Guid", NotNull = true, Access = "field")]
        private Guid _orgId;
        [Property(3, Column = "UsePasswordExpiration", Type = "Boolean", NotNull = true, Access = "field")]
        private bool _usePasswordExpiration;
        [Property(4, Column = "PasswordExpirationDays", Type = "Int32", NotNull = true, Access = "field")]
        private int _passwordExpirationDays;
        [Property(5, Column = "UseStrongPassword", Type = "Boolean", NotNull = true, Access = "field")]
        private bool _useStrongPassword;
        [Property(6, Column = "StrongPasswordLength", Type = "Int32", NotNull = true, Access = "field")]
        private int _strongPasswordLength;
        [Property(7, Column = "StrongPasswordNonAlphaCount", Type = "Int32", NotNull = true, Access = "field")]
        private int _strongPasswordNonAlphaCount;

        protected override object GetIdValue()
        {
            return _id;
        }

        public Guid OrganizationId => _orgId;

        public bool UsePasswordExpiration => _usePasswordExpiration;

        public int PasswordExpirationDays => _passwordExpirationDays;

        public bool UseStrongPassword => _useStrongPassword;

        public int StrongPasswordLength => _strongPasswordLength;

        public int StrongPasswordNonAlphaCount => _strongPasswordNonAlphaCount;

        /// <summary>
        /// The same keys are used in both directions: getState false reads the fields from info and
        /// true writes them. A renamed key would break round trips between the two sides.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_orgId", ref _orgId, getState);
            GetOrSet(info, "_usePasswordExpiration", ref _usePasswordExpiration, getState);
            GetOrSet(info, "_passwordExpirationDays", ref _passwordExpirationDays, getState);
            GetOrSet(info, "_useStrongPassword", ref _useStrongPassword, getState);
            GetOrSet(info, "_strongPasswordLength", ref _strongPasswordLength, getState);
            GetOrSet(info, "_strongPasswordNonAlphaCount", ref _strongPasswordNonAlphaCount, getState);
        }
    }

    [Serializable]
    public class OrganizationSecuritySettingList : ValmenexHibernateROBusinessListBase<OrganizationSecuritySettingList, OrganizationSecuritySettingInfo>
    {
        private OrganizationSecuritySettingList()
        {

        }

        /// <summary>
        /// Returns null both when the portal gives back no list and when no row matches orgId.
        /// Where several rows match, the first in the returned order wins.
        /// </summary>
        public static OrganizationSecuritySettingInfo Get(Guid orgId)
        {
            var criteria = new ListCriteria(typeof(OrganizationSecuritySettingList))
            {
                Filter = ExtraFilter.Equals("OrganizationId", orgId)
            };
            var coll = DataPortal.Fetch<OrganizationSecuritySettingList>(criteria);
            if (coll == null)
            {
                return null;
            }

            return coll.FirstOrDefault();
        }
    }
}
