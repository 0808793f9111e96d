/*
 * Maps a row of tblChartNoteCategory: a titled, ordered category owned by one assisted living
 * center, with a delete flag kept in the row. ChartNoteCategories creates new instances through
 * CreateChild, which marks the object as a child and writes the owning center's GUID straight to
 * the field. Title and center are read and written through GetPropertyValue and SetPropertyValue,
 * while SeqNo and IsDeleted read their fields directly. RegisterState carries all five mapped
 * fields.
 */
using System;
using System.Runtime.CompilerServices;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Facility
{
    /// <summary>
    /// A class that represents a business object.
    /// </summary>
    [Serializable]
    [Class(0, Table = "tblChartNoteCategory", Lazy = false)]
    public class ChartNoteCategory : BusinessBase<ChartNoteCategory>
    {
        #region Variables
        /// <summary>
        /// NHibernate fills this field from the guid.comb generator when the row is inserted. No
        /// setter is exposed.
        /// </summary>
        [Id(1, Name = "_guid", Column = "GUID", Type = "Guid", Access = "field",
            UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(2, Class = "guid.comb")]
        private Guid _guid;

        [Property(3, Column = "AssistedLivingCenterGUID", Type = "Guid", Access = "field")]
        private Guid _assistedLivingCenterGUID;

        /// <summary>
        /// Starts as null rather than empty, so a new category has no title until one is set. The
        /// mapping limits the column to 50 characters.
        /// </summary>
        [Property(4, Column = "CategoryTitle", Type = "String", Length = 50, Access = "field")]
        private string _categoryTitle = null;

        /// <summary>
        /// Mapped as NotNull, so a category saves with 0 unless SeqNo is set. ChartNoteCategories
        /// sorts on this before the title.
        /// </summary>
        [Property(Column = "SeqNo", Type = "Int32", Access = "field", NotNull = true)]
        private int _seqNo;

        /// <summary>
        /// Mapped to a column, so it is saved with the row.
        /// </summary>
        [Property(Column = "IsDeleted", Type = "Boolean", Access = "field")]
        private bool _isDeleted;

        #endregion

        #region Properties

        public Guid GUID
        {
            get { return _guid; }
        }

        public Guid AssistedLivingCenterGUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetPropertyValue(_assistedLivingCenterGUID); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetPropertyValue(ref _assistedLivingCenterGUID, value); }
        }

        public string CategoryTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetPropertyValue(_categoryTitle); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetPropertyValue(ref _categoryTitle, value); }
        }

        /// <summary>
        /// Setting this only flags the category. ChartNoteCategories.Get with activeOnly filters
        /// flagged rows out, but the row itself remains.
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { SetPropertyValue(ref _isDeleted, value); }
        }

        #endregion

        #region Overrides

        protected override object GetIdValue()
        {
            return _guid;
        }

        public int SeqNo
        {
            get { return _seqNo; }
            set { SetPropertyValue(ref _seqNo, value, "SeqNo"); }
        }

        /// <summary>
        /// No rules are added, so title, order and center are not validated on this object.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }


        #endregion

        #region Constructors
        /// <summary>
        /// Public, unlike the constructors of the other classes here. CreateChild is the path that
        /// also marks the object as a child and sets its center.
        /// </summary>
        public ChartNoteCategory() { }
        #region Factory method
        internal static ChartNoteCategory CreateChild(Guid assistedLivingCenterGUID)
        {
            var result = DataPortal.Create<ChartNoteCategory>();
            result.MarkAsChild();
            // Written to the field rather than the property, so this assignment does not go
            // through SetPropertyValue.
            result._assistedLivingCenterGUID = assistedLivingCenterGUID;
            return result;
        }

        #endregion
        #endregion

        #region Data Access

        /// <summary>
        /// Empty, so a created category keeps its field defaults until CreateChild and the caller
        /// fill it: a null title, SeqNo 0 and not deleted.
        /// </summary>
        protected override void DataPortal_Create()
        {
        }

        #endregion

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_assistedLivingCenterGUID", ref _assistedLivingCenterGUID, getState);
            GetOrSet(info, "_categoryTitle", ref _categoryTitle, getState);
            GetOrSet(info, "_seqNo", ref _seqNo, getState);
            GetOrSet(info, "_isDeleted", ref _isDeleted, getState);
        }

    }

}
