/*
 * Describes one side effect from tblSideEffect, mapped by NHibernate attributes with direct field
 * access, and exposes its id and description through getters. GetIdValue makes the GUID the
 * identity, and RegisterState moves all three mapped fields.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Facility
{
    [Serializable()]
    [Class(Table = "tblSideEffect", Lazy = false)]
    public class SideEffectInfo : ReadOnlyBase<SideEffectInfo>
    {
        #region Business Properties

        [Id(1, Name = "_guid", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(2, Class = "guid.comb")]
        private Guid _guid;

        /// <summary>
        /// The center id is mapped and serialized but has no getter; SideEffectList filters on it
        /// by name.
        /// </summary>
        [Property(3, Column = "AssistedLivingCenterGUID", Type = "Guid", Access = "field")]
        private Guid _alcGUID;

        [Property(4, Column = "Description", Type = "String", Length = 100, Access = "field")]
        private string _description;

        #region BusinessRelated Properties

        public Guid Guid
        {
            get
            {
                return _guid;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
        }

        #endregion

        #endregion
        #region Base Overrides

        protected override object GetIdValue()
        {
            return _guid;
        }

        #endregion
        /// <summary>
        /// Keys repeat the field names, and a field added to the mapping must also be listed here
        /// to be registered.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
            GetOrSet(info, "_description", ref _description, getState);
        }
    }
}
