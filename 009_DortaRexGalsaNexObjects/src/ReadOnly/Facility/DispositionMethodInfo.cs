/*
 * Describes one medication disposition method read from tblMedDestructionMethod through NHibernate
 * attribute mapping, with fields accessed directly rather than through properties. Besides mapped
 * rows, CreateVirtualMethod makes an in-memory entry that carries only a name, and
 * DispositionMethodList appends one to every list it returns. RegisterState moves the three mapped
 * fields.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Facility
{
    [Serializable()]
    [Class(Table = "tblMedDestructionMethod", Lazy = false)]
    public class DispositionMethodInfo : ReadOnlyBase<DispositionMethodInfo>
    {
        #region Business Properties

        /// <summary>
        /// The mapping uses field access, so NHibernate writes these private fields directly and
        /// the getters only read them. Ids for new rows come from the guid.comb generator.
        /// </summary>
        [Id(0, Name = "_GUID", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(1, Class = "guid.comb")]
        private Guid _GUID;

        [Property(2, Column = "MedDestructionMethod", Type = "String", Length = 100, Access = "field")]
        private string _MedDestructionMethod;

        [Property(3, Column = "AssistedLivingCenterGUID", Type = "Guid", Length = 100, Access = "field")]
        private Guid _alcGUID;

        /// <summary>
        /// Builds an entry that is never read from the table: only the name is set, while the id
        /// and center id keep their default values.
        /// </summary>
        public static DispositionMethodInfo CreateVirtualMethod(string medDestructionMethod)
        {
            return new DispositionMethodInfo { _MedDestructionMethod = medDestructionMethod };
        }

        #region Business Related Properties

        public string MedDestructionMethod
        {
            get
            {
                return _MedDestructionMethod;
            }
        }
        public Guid Id
        {
            get { return this._GUID; }
        }

        #endregion
        #endregion
        #region Base Overrides

        protected override object GetIdValue()
        {
            return this._GUID;
        }

        #endregion
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            this.GetOrSet(info, "_GUID", ref this._GUID, getState);
            this.GetOrSet(info, "_MedDestructionMethod", ref this._MedDestructionMethod, getState);
            this.GetOrSet(info, "_alcGUID", ref this._alcGUID, getState);
        }
    }
}
