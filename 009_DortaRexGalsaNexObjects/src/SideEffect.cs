/*
 * Defines a side-effect entry belonging to one facility, persisted through NHibernate attributes
 * to tblSideEffect with a comb-generated GUID key and an integer version column. Number and
 * Description go through the base class's GetPropertyValue and SetPropertyValue. The facility GUID
 * is assigned by CreateChild when a list creates a new item.
 */
using System;
using System.Runtime.CompilerServices;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects
{
   #region SideEffect 
    [Serializable]
    [NHibernate.Mapping.Attributes.ClassAttribute(0, Table="tblSideEffect", Lazy=false)]
    public class SideEffect : BusinessBase<SideEffect>
    {
        [NHibernate.Mapping.Attributes.Id(1, Name = nameof(_guid), Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field", Column = "GUID")]
        [NHibernate.Mapping.Attributes.Generator(2, Class = "guid.comb")]
		private Guid _guid;

        /// <summary>
        /// Version column that NHibernate increments on each update for optimistic concurrency.
        /// </summary>
        [NHibernate.Mapping.Attributes.Version(Name = nameof(_recordVersion), Access = "field", Column = "Version", Type = "Int32")]
		private int _recordVersion;

        [NHibernate.Mapping.Attributes.Property(3, Column = "AssistedLivingCenterGUID", Type = "Guid", Access = "field")]
        private Guid _alcGUID;

        /// <summary>
        /// Limited to 100 characters in the table; it is also what ToString returns, so a displayed
        /// item shows its description, or null when none was set.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(4, Column = "Description", Type = "String", Length = 100, Access = "field")]
        private string _description;

        [NHibernate.Mapping.Attributes.Property(5, Column = "Number", Type="Int32", Access = "field")]
        private int _number;

		public int Number
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return GetPropertyValue(_number); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { SetPropertyValue(ref _number, value); }
		}

		public string Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return GetPropertyValue(_description); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { SetPropertyValue(ref _description, value); }
		}
        
        protected override object GetIdValue()
        {
            return _guid;
        }

        public Guid GUID
        {
            get { return _guid; }
        }

        public override string ToString()
        {
            return Description;
        }

		protected override void AddBusinessRules()
		{
		}

        /// <summary>
        /// Creates the item through the data portal, marks it as a child and ties it to the
        /// facility; SideEffects.AddNewCore creates its items this way.
        /// </summary>
        internal static SideEffect CreateChild(Guid assistedLivingCenterGUID)
        {
            var item = DataPortal.Create<SideEffect>();
            item.MarkAsChild();
            item._alcGUID = assistedLivingCenterGUID;

            return item;
        }

        protected override void DataPortal_Create()
        {
        }

        /// <summary>
        /// Registers the key, version, facility and both editable fields so a round trip keeps the
        /// record's identity and version.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_guid), ref _guid, getState);
            GetOrSet(info, nameof(_recordVersion), ref _recordVersion, getState);
            GetOrSet(info, nameof(_alcGUID), ref _alcGUID, getState);
            GetOrSet(info, nameof(_description), ref _description, getState);
            GetOrSet(info, nameof(_number), ref _number, getState);
        }
    } 
    #endregion
}
