/*
 * Holds the items chosen in one medication pass, all sharing one selection GUID. Get fetches the
 * stored rows for a selection. Add(PickListItem) appends a new child built from a pick-list entry.
 * FromLocal rebuilds the list from locally cached pass data. Lookup by item GUID is a linear scan
 * over the list.
 */
using System;
using System.Collections.Generic;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects.Business
{
	/// <summary>
	/// List of the <see cref="MedPassSelectedItem"/> objects selected in a medication pass.
	/// </summary>
    [Serializable()]
    [OfflineClass(CanFetch = true, CanCreate = true, CanUpdate = true)]
    public class MedPassSelectedItems : BusinessListBase<MedPassSelectedItems, MedPassSelectedItem>
    {
        #region Adding items
        /// <summary>
        /// Included in the serialized state by RegisterState.
        /// </summary>
        private Treatment _treatment;

        /// <summary>
        /// Scans the list in order and returns the first item whose IdValue equals itemGuid, or
        /// null when none does.
        /// </summary>
        public MedPassSelectedItem this[Guid itemGuid]
        {
            get
            {
                foreach (MedPassSelectedItem info in this)
                {
                    if ((( IValmenexBusinessBase)info).IdValue.Equals(itemGuid))
                    {
                        return info;
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// Builds a new child and copies the pick-list values into it. A ScheduleGUID or SplitGuid
        /// equal to Guid.Empty is stored as null, so an item without a schedule gets a null
        /// ScheduleGUID rather than an empty GUID.
        /// </summary>
        public MedPassSelectedItem Add(PickListItem pickItem)
        {
            MedPassSelectedItem newSelectedItem = this.Add();
            newSelectedItem.TreatmentGUID = pickItem.TreatmentGUID;
            newSelectedItem.OrderTitle = pickItem.Description;
            newSelectedItem.ScheduleGUID = pickItem.ScheduleGUID != Guid.Empty ? pickItem.ScheduleGUID : (Guid?)null;
            newSelectedItem.SplitGUID    = pickItem.SplitGuid    != Guid.Empty ? pickItem.SplitGuid    : (Guid?)null;
            newSelectedItem.IsScanned = pickItem.IsScanned;
            newSelectedItem.IsPRN = pickItem.IsPRN;

            return newSelectedItem;
        }


        public MedPassSelectedItem Add()
        {
            return (MedPassSelectedItem)AddNewCore();
        }

        /// <summary>
        /// Creates the item through CreateChild, so it is marked as a child, then appends it at the
        /// end.
        /// </summary>
        protected override object AddNewCore()
        {
            MedPassSelectedItem item = MedPassSelectedItem.CreateChild();

            this.InsertItem(this.Items.Count, item);

            return item;
        }
        #endregion

        #region Factory Methods

        private MedPassSelectedItems()
        {
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }

        internal static MedPassSelectedItems Create()
        {
            return new MedPassSelectedItems();
        }


        /// <summary>
        /// Fetches the rows whose SelectionGuid equals the given GUID.
        /// </summary>
        internal static MedPassSelectedItems Get(Guid selectionGuid)
        {
            return DataPortal.Fetch<MedPassSelectedItems>(
                        new ListCriteria(typeof(MedPassSelectedItems)) 
                        { 
                            Filter = ExtraFilter.Equals("SelectionGuid", selectionGuid) 
                        });

        }

        /// <summary>
        /// Builds each item with its constructor and an object initializer instead of CreateChild,
        /// so no MarkAsChild call is made on the items here. Each item keeps its stored GUID and
        /// takes SelectionGUID from data.GUID. OrderTitle, ContactGUID and ResultGUID are not set
        /// from the local data.
        /// </summary>
        internal static MedPassSelectedItems FromLocal(PassSelectionData data)
        {
            MedPassSelectedItems passSelection = new MedPassSelectedItems();
            foreach (PassSelectedItemData itemData in data.Items)
            {
                passSelection.Add(new MedPassSelectedItem(){ GUID = itemData.GUID,
                                                             IsPRN = itemData.IsPRN,
                                                             IsScanned = itemData.ScannedFlag,
                                                             TreatmentGUID = itemData.TreatmentGUID,
                                                             SplitGUID = itemData.SplitGUID,
                                                             ScheduleGUID = itemData.ScheduleGUID,
                                                             SelectionGUID = data.GUID
                });
            }

            return passSelection;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_treatment", ref _treatment, getState);
        }
        #endregion
    }
}
