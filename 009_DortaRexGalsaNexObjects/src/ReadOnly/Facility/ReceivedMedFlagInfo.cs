/*
 * Maps one row of tblReceivedMedFlag into a read-only object that exposes its id and description.
 * Its fields are registered for mobile serialization.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Facility
{
    [Serializable()]
    [Class(Table = "tblReceivedMedFlag", Lazy = false)]
    public class ReceivedMedFlagInfo : ReadOnlyBase<ReceivedMedFlagInfo>
    {
        /// <summary>
        /// The key is filled by NHibernate's guid.comb generator and read straight into this field.
        /// </summary>
        [Id(1, Name = "guid", Type = "Guid", Column = "GUID", Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(2, Class = "guid.comb")]
        private Guid guid;

        /// <summary>
        /// This field is mapped and serialized but exposed by no property. ReceivedMedFlagList
        /// filters on AssistedLivingCenterGuid to select one center's rows.
        /// </summary>
        [Property(3, Column = "AssistedLivingCenterGUID", Type = "Guid", Access = "field")]
        private Guid alcGuid;

        [Property(4, Column = "Description", Length = 100, Type = "String", Access = "field")]
        private string description;

        public string Description
        {
            get { return description; }
        }

        public Guid Guid
        {
            get { return guid; }
        }
        protected override object GetIdValue()
        {
            return guid;
        }

        /// <summary>
        /// These three names are the keys used both when state is read and when it is written, so
        /// renaming one breaks round-tripping.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet<Guid>(info, "alcGuid", ref alcGuid, getState);
            GetOrSet<string>(info, "description", ref description, getState);
            GetOrSet<Guid>(info, "guid", ref guid, getState);
        }
    }
}
