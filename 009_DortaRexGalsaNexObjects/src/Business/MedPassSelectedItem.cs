/*
 * Represents one entry chosen during a medication pass, stored in tblMedPassSelectedItem. It links
 * a selection GUID to a treatment and optionally to a schedule, split, contact and result. The
 * mapped GUIDs and the scan flag go through the property helpers, while OrderTitle and IsPRN are
 * plain fields with no column that are kept only through RegisterState. Items are created as
 * children by CreateChild or built directly by MedPassSelectedItems.FromLocal. Matches compares an
 * item with a PickListItem by treatment, schedule and split.
 */
using System;

using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Extensions;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// MedPassSelectedItem (editable child object).<br/>
    /// This class is an item of <see cref="MedPassSelectedItems"/> collection.
    /// </summary>
    [Serializable()]
    [Class(Table = "tblMedPassSelectedItem", Lazy = false)]
    [OfflineClass(CanFetch = true, CanCreate = true, CanUpdate = true)]
    public class MedPassSelectedItem : BusinessBase<MedPassSelectedItem>
    {
        #region Business Properties and Methods

        #region Attribute Properties and Data

        /// <summary>
        /// Generated with guid.comb on insert; GetIdValue returns it as the identity that the
        /// MedPassSelectedItems indexer compares against.
        /// </summary>
        [Id(0, Name = "_guid", Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Type = "Guid", Column = "GUID")]
        [Generator(1, Class = "guid.comb")]
        private Guid _guid;

        [Property(Column = "SelectionGUID", Access = "field", Type = "Guid")]
        private Guid _selectionGuid;

        [Property(Column = "TreatmentGUID", Access = "field", Type = "Guid")]
        private Guid _treatmentGuid;

        /// <summary>
        /// Nullable columns where null means the link is absent; MedPassSelectedItems.Add turns an
        /// empty GUID from the pick list into null before storing it here.
        /// </summary>
        [Property(Column = "SplitGUID", Access = "field", Type = "Guid", NotNull = false)]
        private Guid? _splitGuid;

        [Property(Column = "ScheduleGUID", Access = "field", Type = "Guid", NotNull = false)]
        private Guid? _scheduleGuid;

        [Property(Column = "ContactGUID", Access = "field", Type = "Guid", NotNull = false)]
        private Guid? _contactGuid;

        [Property(Column = "ResultGUID", Access = "field", Type = "Guid", NotNull = false)]
        private Guid? _resultGuid;

        [Property(Column = "ScannedFlag", Access = "field", Type = "Boolean", NotNull = false)]
        private bool? _scannedFlag;

        #endregion

        #region Helper methods

        /// <summary>
        /// Internal rather than private so MedPassSelectedItems.FromLocal can build items with an
        /// object initializer; elsewhere CreateChild is used.
        /// </summary>
        internal MedPassSelectedItem()
        {/* Required by DataPortal */}


        protected override object GetIdValue()
        {
            return _guid;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter writes the key field directly, without SetPropertyValue, which lets FromLocal
        /// restore a stored key.
        /// </summary>
        public Guid GUID
        {
            get { return _guid; }
            internal set { _guid = value; }
        }
        /// <summary>
        /// Has no setter; the value changes only through SetContactGUID, which writes the field
        /// directly without SetPropertyValue.
        /// </summary>
        internal Guid? ContactGUID
        {
            get { return _contactGuid; }
        }

        public Guid SelectionGUID
        {
            get { return GetPropertyValue(_selectionGuid); }
            // The change name passed here is the property name.
            internal set { SetPropertyValue(ref _selectionGuid, value, "SelectionGUID", false); }
        }

        public Guid TreatmentGUID
        {
            get { return GetPropertyValue(_treatmentGuid); }
            set { SetPropertyValue(ref _treatmentGuid, value, "TreatmentGUID", false); }
        }

        /// <summary>
        /// OrderTitle and IsPRN have no column mapping; they are filled from the pick list and
        /// carried only by RegisterState.
        /// </summary>
        private string _orderTitle;
        internal string OrderTitle
        {
            get { return _orderTitle; }
            set { _orderTitle = value; }
        }

        private bool _isPRN;
        internal bool IsPRN
        {
            get { return _isPRN; }
            set { _isPRN = value; }
        }

        public Guid? ScheduleGUID
        {
            get { return GetPropertyValue(_scheduleGuid); }
            set { SetPropertyValue(ref _scheduleGuid, value, "ScheduleGUID", false); }
        }
        public Guid? SplitGUID
        {
            get { return GetPropertyValue(_splitGuid); }
            set { SetPropertyValue(ref _splitGuid, value, "SplitGUID", false); }
        }

        public Guid? ResultGUID
        {
            get { return GetPropertyValue(_resultGuid); }
            set { SetPropertyValue(ref _resultGuid, value, "ResultGUID", false); }
        }

        public bool? IsScanned
        {
            // Uses the same property-value helpers as the other mapped fields.
            get { return GetPropertyValue(_scannedFlag); }
            set { SetPropertyValue(ref _scannedFlag, value, "IsScanned", false); }
        }
        #endregion

        /// <summary>
        /// Delegates to MedPassSelectedItemInfo.IsMatch with the treatment, schedule and split
        /// GUIDs, so this item and its read-only info counterpart use the same matching test.
        /// </summary>
        public bool Matches(PickListItem pickItem)
        {
            return MedPassSelectedItemInfo.IsMatch(TreatmentGUID, ScheduleGUID, SplitGUID, pickItem);
        }

        #region Factory Methods

        /// <summary>
        /// Creates the item through the data portal and marks it as a child of the owning
        /// MedPassSelectedItems list.
        /// </summary>
        internal static MedPassSelectedItem CreateChild()
        {
            MedPassSelectedItem item = DataPortal.Create<MedPassSelectedItem>();
            item.MarkAsChild();
            return item;
        }

        protected override void DataPortal_Create()
        {
        }

        #endregion

        internal void SetContactGUID(Guid contactGUID)
        {
            _contactGuid = contactGUID;
        }

        /// <summary>
        /// Registers the base state, then every field including the unmapped title and PRN flag;
        /// the key strings must stay stable to read state written earlier.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState=false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_selectionGuid", ref this._selectionGuid, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_splitGuid", ref _splitGuid, getState);
            GetOrSet(info, "_scheduleGuid", ref _scheduleGuid, getState);
            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
            GetOrSet(info, "_resultGuid", ref _resultGuid, getState);
            GetOrSet(info, "_scannedFlag", ref _scannedFlag, getState);
            GetOrSet(info, "_orderTitle", ref _orderTitle, getState);
            GetOrSet(info, "_isPRN", ref _isPRN, getState);
        }

        #endregion
    }
}
