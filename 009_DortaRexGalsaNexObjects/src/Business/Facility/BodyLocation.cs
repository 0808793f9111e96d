/*
 * Stores one body location of an assisted living center as an NHibernate-mapped business object in
 * tblBodyLocation. The mapped fields hold a generated Guid id, a version number, code,
 * description, owning center Guid and sort order. LastSelected lives only in memory and in mobile
 * serialization, never in a mapped column. New instances come from CreateChild, which marks the
 * object as a child and stamps the owning center. ToString shows code and description, wrapped in
 * markers when the location was last selected.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Facility
{
    /// <summary>
	/// A BodyLocation object
	/// </summary>
	[Serializable, Class(Lazy = false, Table = "tblBodyLocation")]
    public class BodyLocation : BusinessBase<BodyLocation>
    {
        #region Data Members

        /// <summary>
        /// guid.comb generates the id when NHibernate saves the object. GetIdValue returns this
        /// field as the business identity.
        /// </summary>
        [Id(Name = "_GUID", Access = "field", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _GUID;

        /// <summary>
        /// NHibernate increments this version on each update and checks it for optimistic
        /// concurrency.
        /// </summary>
        [Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
        private int _recordVersion;

        /// <summary>
        /// The column holds at most 20 characters; Description allows 100.
        /// </summary>
        [Property(Access = "field", Column = "BodyLocationCode", Type = "String", Length = 20)]
        private string _code = string.Empty;

        [Property(Access = "field", Column = "BodyLocationDesc", Type = "String", Length = 100)]
        private string _description = string.Empty;

        [Property(Access = "field", Column = "AssistedLivingCenterGUID", Type = "Guid")]
        private Guid _alcGUID;

        [Property(Access = "field", Column = "SortOrder", Type = "Int32")]
        private int _sortOrder;

        /// <summary>
        /// This field is unmapped, so it is not saved to the database, but RegisterState still
        /// carries it. It only changes how ToString renders the item.
        /// </summary>
        private bool _lastSelected;

        #endregion

        #region Properties

        public string Code
        {
            get { return GetPropertyValue(_code); }
            set { SetPropertyValue(ref _code, value); }
        }

        public string Description
        {
            get { return GetPropertyValue(_description); }
            set { SetPropertyValue(ref _description, value); }
        }

        public int SortOrder
        {
            get { return GetPropertyValue(_sortOrder); }
            set { SetPropertyValue(ref _sortOrder, value); }
        }

        public bool LastSelected
        {
            get { return _lastSelected; }
            set { _lastSelected = value; }
        }

        public string CodeAndDescription
        {
            // Example: code "LA" and description "Left arm" give "LA - Left arm".
            get { return Code + " - " + Description; }
        }

        #endregion

        public override string ToString()
        {
            // Example: when selected this gives ">> LA - Left arm  << (Last Site)", with two
            // spaces before the closing marker.
            return LastSelected ? ">> " + CodeAndDescription + "  << (Last Site)" : CodeAndDescription;
        }

        #region Factory Methods

        protected BodyLocation()
        {
        } //NO_DEPLOY prevent direct creation of objects

        #endregion

        #region Business Methods

        protected override void AddBusinessRules()
        {
        }

        /// <summary>
        /// The object comes from the data portal, is marked as a child of its list, and gets the
        /// center Guid, which no public setter can change.
        /// </summary>
        internal static BodyLocation CreateChild(Guid assistedLivingCenterGUID)
	    {
            var item = DataPortal.Create<BodyLocation>();
            item.MarkAsChild();
            item._alcGUID = assistedLivingCenterGUID;
            return item;
        }

        protected override void DataPortal_Create() 
        {
        }

        #endregion

        protected override object GetIdValue()
        {
            return _GUID;
        }

        /// <summary>
        /// Serializes the mapped fields plus _lastSelected. Key strings must stay unique and in
        /// step with the fields.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref _GUID, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
            GetOrSet(info, "_code", ref _code, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_sortOrder", ref _sortOrder, getState);
            GetOrSet(info, "_lastSelected", ref _lastSelected, getState);
        }
    }
}
