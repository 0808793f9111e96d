/*
 * Read-only pharmacy record mapped by NHibernate as a joined subclass of OrganizationInfoBase,
 * stored in table tblPharmacy and keyed by the PharmacyGuid column. It adds that key to the
 * serialization state and shows its Name as its text.
 */
using System;
using System.Data.SqlClient;
using System.Linq.Expressions;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    [JoinedSubclass(0, Table = "tblPharmacy", Lazy = false, NameType = typeof(PharmacyInfo),
    ExtendsType = typeof (OrganizationInfoBase<>))]
    public class PharmacyInfo : OrganizationInfoBase<PharmacyInfo>
    {

        [Key(1, Column = "PharmacyGuid")]
        private Guid _pharmacyGuid;

        public Guid GUID
        {
            // Unboxes the identifier returned by GetIdValue, so it throws if that value is not a
            // Guid.
            get { return (Guid) this.GetIdValue(); }
        }

        public override string ToString()
        {
            return Name;
        }

        ///<summary>
        ///Should only be used by serialization
        ///</summary>
        private PharmacyInfo()
        {}

        /// <summary>
        /// Registers the key under "_pharmacyGuid" after the base state.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_pharmacyGuid", ref _pharmacyGuid, getState);
        }
    }

}
