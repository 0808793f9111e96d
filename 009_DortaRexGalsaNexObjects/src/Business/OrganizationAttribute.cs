/*
 * Represents one stored organization attribute, whose fields map to table columns through
 * NHibernate mapping attributes with field access. The organization link and the id can only be
 * read from outside, and each setter raises the change notification only when the value really
 * differs. New instances come from CreateChild, which builds the object through the data portal,
 * marks it as a child and binds it to an organization. RegisterState copies every mapped field for
 * mobile serialization.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business
{
	[Serializable()]
    [MapToDatabase(DBConnectionGroup.Default)]
    [Class(Table = "tblOrganizationAttribute", Lazy = false)]
    public class OrganizationAttribute : BusinessBase<OrganizationAttribute>
    {
        #region Business Methods
        /// <summary>
        /// guid.comb generates the identifier when the row is inserted; GetIdValue exposes this
        /// field as the object's identity.
        /// </summary>
        [Id(0, Name = "_GUID", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(1, Class = "guid.comb")]
        protected Guid _GUID;

        /// <summary>
        /// Set only by CreateChild; no setter exposes it.
        /// </summary>
        [Property(Column = "OrganizationGUID", Type = "Guid", Access = "field")]
        private Guid _orgGUID;
        /// <summary>
        /// The mapped column lengths are 100 for the name, 50 for the category and 2000 for the
        /// value.
        /// </summary>
        [Property(Column = "AttributeName", Type = "String", Length = 100, Access = "field")]
        private String _attrName;
        /// <summary>
        /// Orders attributes that share a name; the list uses it as the sort key in FindAttributes.
        /// </summary>
        [Property(Column = "AttributeIndex", Type = "Int32", Access = "field")]
        private Int32 _attrIndex;
        [Property(Column = "CategoryName", Type = "String", Length = 50, Access = "field")]
        private String _categoryName;
        [Property(Column = "AttributeValue", Type = "String", Length = 2000, Access = "field")]
        private String _attrValue;
        
        public Guid GUID
        {
            get { return this._GUID; }
        }

        public Guid OrganizationGUID
        {
            get { return _orgGUID; }
        }

        /// <summary>
        /// Like the other setters, this one marks the object dirty. Changing only the
        /// name is saved.
        /// </summary>
        public String Name
        {
            get { return _attrName; }
            set
            {
                if (_attrName != value)
                {
                    _attrName = value;
                    PropertyHasChanged();
                }
            }
        }

        public Int32 Index
        {
            get { return _attrIndex; }
            set
            {
                // Only a real change calls PropertyHasChanged; writing the same value again leaves
                // the object's state as it was.
                if (_attrIndex != value)
                {
                    _attrIndex = value;
                    PropertyHasChanged();
                }
            }
        }

        public String CategoryName
        {
            get { return _categoryName; }
            set
            {
                if (_categoryName != value)
                {
                    _categoryName = value;
                    PropertyHasChanged();
                }
            }
        }

        public String Value
        {
            get { return _attrValue; }
            set
            {
                if (_attrValue != value)
                {
                    _attrValue = value;
                    PropertyHasChanged();
                }
            }
        }
        #endregion

        #region Validation Rules
        protected override object GetIdValue()
        {
            return this._GUID;
        }

        /// <summary>
        /// No validation rules are registered, so any name, index, category or value is accepted.
        /// </summary>
        protected override void AddBusinessRules()
        { }
        #endregion

        #region Factory Methods

        protected OrganizationAttribute() { /* Require use of Factory methods */ }

        internal static OrganizationAttribute CreateChild(Guid organizationGUID)
        {
            // The object is created through the data portal first, then marked as a child, and
            // only then bound to the organization guid passed in by the list.
            OrganizationAttribute newObject = DataPortal.Create<OrganizationAttribute>();
            newObject.MarkAsChild();
            newObject._orgGUID = organizationGUID;
            return newObject;
        }
        #endregion

        #region Data Access

        protected override void DataPortal_Create() { /* defaults in DB */ }

        /// <summary>
        /// Keys match the field names and must stay identical in both directions for a round trip
        /// to restore the fields.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref this._GUID, getState);
            GetOrSet(info, "_orgGUID", ref _orgGUID, getState);
            GetOrSet(info, "_attrName", ref _attrName, getState);
            GetOrSet(info, "_attrIndex", ref _attrIndex, getState);
            GetOrSet(info, "_categoryName", ref _categoryName, getState);
            GetOrSet(info, "_attrValue", ref _attrValue, getState);
        }

        #endregion
    }
}
