using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Objects.Business.Base;

using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// Provides support for the tblCorporate table in the database.
    /// </summary>
    [Serializable]
    [JoinedSubclass(Table = "tblCorporate", NameType = typeof(Corporate), ExtendsType = typeof(OrganizationBase), SelectBeforeUpdate = true, Lazy = false)]
    [MapToDatabase(DBConnectionGroup.Default)]
    public class Corporate : GalsaNexOrganizationBase
    {
        // This attribute specifies the column name in the database.
        [Key(1, Column = "CorporateId")]
        // This private field stores the value for corporateID
        private Guid _corporateId;

        /// <summary>
        /// NHibernate reads and writes this field directly as the optimistic-concurrency version,
        /// so an update made against a stale value fails instead of overwriting newer data.
        /// </summary>
        [Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
        private int _recordVersion;

        public override OrganizationList AffiliatedOrganizations
        {
            get
            {
                // Rebuilt from the database on every read and never cached, using this
                // organization's id.
                return OrganizationList.GetACLListForCorp(OrganizationId, false);
            }
        }
        /// <summary>
        /// Pass getState as true to read these fields out of info and false to write them in, with
        /// the base state handled first.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // Grab, or set corporate GUID
            GetOrSet(info, "_corporateId", ref _corporateId, getState);
            // The version travels with the object so that a reloaded copy still passes the
            // concurrency check.
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
        }
    }
}
