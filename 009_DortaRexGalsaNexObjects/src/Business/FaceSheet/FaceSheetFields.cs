/*
 * Holds the FaceSheetField children for one assisted living center and one group, fetched through
 * the data portal in ascending SeqNo order. The center and group are stored on the list after the
 * fetch, so that AddNewCore can give each new child the same center and group, and RegisterState
 * carries both across serialization.
 */
using System;
using System.Collections.Generic;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;

using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Interfaces;

namespace DortaRex.GalsaNex.Objects.Business.FaceSheet
{
    /// <summary>
    /// List of FaceSheetFields for the given FaceSheetDefinition and FaceSheetGroup
    /// </summary>
    [Serializable]
    public class FaceSheetFields : BusinessListBase<FaceSheetFields, FaceSheetField>
    {
        private Guid _alcGuid;
        private FaceSheetGroup _group;

        #region Business Methods
        public FaceSheetField Add()
        {
            return (FaceSheetField)AddNewCore();
        }

        /// <summary>
        /// New fields go to the end: the new one gets a SeqNo above every SeqNo in the list. Numbers are not
        /// renumbered after a removal, so gaps can appear.
        /// </summary>
        protected override object AddNewCore()
        {
            FaceSheetField field = FaceSheetField.CreateChild(_alcGuid, _group);
            // Worked case: SeqNo values 1, 5, 3 give a start of 4; meeting 5 raises it to 6, and 3
            // leaves it there, so the new field gets 6. An empty list gives 1.
            field.SeqNo = Items.Count + 1;
            foreach (FaceSheetField item in Items)
            {
                if (item.SeqNo >= field.SeqNo)
                    field.SeqNo = item.SeqNo + 1;
            }
            Add(field);
            return field;
        }
        #endregion
        #region Factory Methods
        private FaceSheetFields()
            : base()
        {
            // Editing, adding and removing are all enabled on the list.
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }

        internal static FaceSheetFields Get(Guid assistedLivingCenterGuid, FaceSheetGroup group)
        {
            // The filter compares the GroupName column with group.ToString() and the center column
            // with the given GUID; the fetched list carries neither value, hence the two
            // assignments after it.
            FaceSheetFields value = DataPortal.Fetch<FaceSheetFields>(
                new ListCriteria(typeof(FaceSheetFields))    // implmentation Type
                {
                    Sorting = ExtraFilter.SortBy(Columns.SeqNo, SortOrder.Ascending),
                    Filter = ExtraFilter.And(
                            ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid),
                            ExtraFilter.Equals("GroupName", group.ToString()))
                });

            value._alcGuid = assistedLivingCenterGuid;
            value._group = group;

            return value;
        }
        #endregion
        #region Framework Support

        /// <summary>
        /// Serialize collections of this object
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
            GetOrSet(info, "_group", ref _group, getState);
        }
        #endregion
    }
}
