/*
 * Maps the organization table onto read-only fields through NHibernate mapping attributes and
 * derives login visibility from the status text. Subclasses supply T, which must itself derive
 * from ReadOnlyBase<T>, so the base class works with the concrete type.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Class(Table = "tblOrganization", Lazy = false)]
    [Serializable]
    public abstract class OrganizationInfoBase<T> : ReadOnlyBase<T>
        where T : ReadOnlyBase<T>
    {
        /// <summary>
        /// NHibernate writes this id straight into the field and creates new values with the
        /// guid.comb generator.
        /// </summary>
        [Id(0, Name = "_organizationGUID", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}",
            Access = "field")]
        [Generator(1, Class = "guid.comb")]
        protected Guid _organizationGUID;

        [Property(Column = "OrganizationName", Type = "String", Length = 50, Access = "field")] private string _name = "";

        /// <summary>
        /// Insert and Update set to false make NHibernate read OrganizationId but never write it;
        /// IsActive below is mapped the same way.
        /// </summary>
        [Property(Column = "OrganizationId", Type = "int", Insert = false, Update = false, Access = "field")] private int _organizationId;

        [Property(Column = "Status", Type = "String", Length = 20, Access = "field", NotNull = false)]
        protected string _status = "";

        [Property(Column = "IsActive", Type = "Boolean", Insert = false, Update = false, Access = "field")]
        private bool _isActive;

        [Property(Column = "City", Type = "String", Length = 30, Access = "field", NotNull = false)]
        protected string _city = "";


        [Property(Column = "State", Type = "String", Length = 10, Access = "field", NotNull = false)]
        protected string _state = "";


        public int Id { get { return _organizationId; } }
        public Guid GUID { get { return _organizationGUID; } }
        public string Name { get { return _name; } }

        public OrganizationStatus Status
        {
            // Parses the status text on every access, passing Active as the default.
            get { return Types.GetEnumFromString<OrganizationStatus>(_status, OrganizationStatus.Active); }
        }

        public bool ShowInLogin
        {
            // Example: a Pseudo or Test status hides the organization here but not in
            // ShowInPharmacyLogin.
            get { return Status == OrganizationStatus.Active || Status == OrganizationStatus.New; }
        }

        public bool ShowInPharmacyLogin
        {
            get
            {
                // Each comparison reads Status again, so the status text can be parsed up to four
                // times per call.
                return Status == OrganizationStatus.Active || Status == OrganizationStatus.New ||
                       Status == OrganizationStatus.Pseudo || Status == OrganizationStatus.Test;
            }
        }

        protected override object GetIdValue()
        {
            return _organizationGUID;
        }

        public string City { get { return _city; } }
        public string State { get { return _state; } }

        /// <summary>
        /// Registers all seven mapped fields, so an instance restored from serialized state keeps
        /// the same values it was loaded with.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_organizationGUID", ref _organizationGUID, getState);
            GetOrSet(info, "_organizationId", ref _organizationId, getState);
            GetOrSet(info, "_name", ref _name, getState);
            GetOrSet(info, "_isActive", ref _isActive, getState);
            GetOrSet(info, "_status", ref _status, getState);
            GetOrSet(info, "_city", ref _city, getState);
            GetOrSet(info, "_state", ref _state, getState);
        }
    }
}
