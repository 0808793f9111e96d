/*
 * Loads a center's treatment exceptions as read-only NHibernate-mapped items and puts a
 * placeholder entry ahead of them. TreatmentExceptionList.Get builds criteria that filter by
 * center and sort by description, and DataPortal.Fetch then runs DataPortal_Fetch. That method
 * adds the item from CreateDummyException before the base fetch loads the mapped rows. Each
 * TreatmentExceptionInfo exposes its columns through getters, and it parses the stored schedule
 * type and CSV order type codes into enums on first access and caches them. RegisterState copies
 * every field, caches included, in both serialization directions.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Facility
{
    #region Business Class
    [Serializable]
    [Class(Table = "tblTreatmentException", Lazy = false)]
    public class TreatmentExceptionInfo : ReadOnlyBase<TreatmentExceptionInfo>
    {
        /// <summary>
        /// Primary key, filled by the guid.comb generator on insert; both the Id getter and
        /// GetIdValue return it, so it is the item's identity.
        /// </summary>
        [Id(0, Name = "_GUID", Column = "GUID", Type = "Guid", Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _GUID;

        #region Attributes

        /// <summary>
        /// Display text from the Exception column; the placeholder sets it to the same text that
        /// IsDummyItem and TreatmentExceptionList.NONE_SELECTED use.
        /// </summary>
        [Property(2, Column = "Exception", Type = "String", Length = 100, Access = "field")]
        private string _ExceptionDescription = string.Empty;

        private TreatmentExceptionInfo()
        { /* require use of factory method */
        }

        [Property(3, Column = "AssistedLivingCenterGUID", Type = "Guid", Length = 100, Access = "field")]
        private Guid _alcGUID;
        [Property(4, Column = "AffectsInventory", Type = "Boolean", NotNull = true, Access = "field")]
        private bool _affectsInventory;
        [Property(Column = "SeqNo", Type = "Int32", NotNull = true, Access = "field")]
        private int _seqNo;
        [Property(5, Column = "RequireNote", Type = "Boolean", NotNull = true, Access = "field")]
        private bool _requireNote;
        [Property(6, Column = "RequireWitness", Type = "Boolean", NotNull = true, Access = "field")]
        private bool _requireWitness;
        [Property(7, Column = "RecordDisposition", Type = "Boolean", NotNull = true, Access = "field")]
        private bool _recordDisposition;
        /// <summary>
        /// Raw column text behind the OrderScheduleType getter, which parses it lazily.
        /// </summary>
        [Property(8, Column = "OrderScheduleType", Type = "String", Access = "field")]
        private string _scheduleTypeStr;
        /// <summary>
        /// Comma-separated OrderTypeCode names, which the OrderTypeCode getter combines into one
        /// flags value.
        /// </summary>
        [Property(9, Column = "OrderTypeCodes" /* CSV STORAGE OF OrderTypeCode*/, Type = "String", Access = "field")]
        private string _orderTypeCodeStr;

        /// <summary>
        /// Caches for the parsed enums; null means not parsed yet, so a getter parses its string
        /// only while its cache is still null.
        /// </summary>
        private OrderScheduleType? _scheduleType;
        private OrderTypeCode? _orderTypeCode;

        #endregion

        /// <summary>
        /// Builds the placeholder shown ahead of real exceptions: an empty id and the NONE text,
        /// with flags, sequence number and center id left at their defaults.
        /// </summary>
        internal static TreatmentExceptionInfo CreateDummyException()
        {
            return new TreatmentExceptionInfo
            {
                _GUID = Guid.Empty,
                _ExceptionDescription = "-- NONE --"
            };
        }
        /// <summary>
        /// Creates an in-memory item whose id comes from Database.GenerateCombGUID; all fields
        /// except the description keep their defaults.
        /// </summary>
        internal TreatmentExceptionInfo(string description)
        {
            _GUID = Database.GenerateCombGUID();
            this._ExceptionDescription = description;
        }
        internal TreatmentExceptionInfo(string description, bool affectsInventory)
        {
            _GUID = Database.GenerateCombGUID();
            this._ExceptionDescription = description;
            this._affectsInventory = affectsInventory;
        }

        #region Properties

        public string ExceptionDescription { get { return _ExceptionDescription; } }
        public bool AffectsInventory { get { return _affectsInventory; } }
        public int SeqNo { get { return _seqNo; } }
        /// <summary>
        /// Identifies the placeholder by its text, not by its id, so a real row whose description
        /// equals the NONE text would also report true.
        /// </summary>
        public bool IsDummyItem { get { return ExceptionDescription == "-- NONE --"; } }
        public bool RequireNote { get { return _requireNote; } }
        public bool RequireWitness { get { return _requireWitness; } }
        public bool RecordDisposition { get { return _recordDisposition; } }
        public OrderScheduleType OrderScheduleType
        {
            get
            {
                // Parses the stored text on first read, with OrderScheduleType.All passed to
                // TryParse, and keeps the result in _scheduleType for later reads.
                return _scheduleType ??= _scheduleTypeStr.TryParse<OrderScheduleType>(OrderScheduleType.All);
            }
        }
        public OrderTypeCode OrderTypeCode
        {
            get
            {
                // Parses the CSV into OrderTypeCode values and ORs them onto Undefined. For text
                // listing codes A and B the result is Undefined | A | B, and a parsed list with no
                // entries yields Undefined. The result is cached in _orderTypeCode.
                return _orderTypeCode ??= _orderTypeCodeStr.TryParseList<OrderTypeCode>(',').Aggregate(OrderTypeCode.Undefined, (acc, v) => acc | v);
            }
        }

        public Guid Id { get { return _GUID; } }
        #endregion

        #region Data Access

        #region Serialization
        /// <summary>
        /// Registers each field under its own key, and the same call serves reading and writing as
        /// getState selects. The cached enums are included, so a parsed value travels with the
        /// object and a null cache is parsed again by the getter on the receiving side.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref this._GUID, getState);
            GetOrSet(info, "_ExceptionDescription", ref this._ExceptionDescription, getState);
            GetOrSet(info, "_alcGUID", ref this._alcGUID, getState);

            GetOrSet(info, "_affectsInventory", ref this._affectsInventory, getState);
            GetOrSet(info, "_seqNo", ref this._seqNo, getState);
            GetOrSet(info, "_requireNote", ref this._requireNote, getState);
            GetOrSet(info, "_requireWitness", ref this._requireWitness, getState);
            GetOrSet(info, "_recordDisposition", ref this._recordDisposition, getState);
            GetOrSet(info, "_scheduleTypeStr", ref this._scheduleTypeStr, getState);
            GetOrSet(info, "_orderTypeCodeStr", ref this._orderTypeCodeStr, getState);

            GetOrSet(info, "_scheduleType", ref this._scheduleType, getState);
            GetOrSet(info, "_orderTypeCode", ref this._orderTypeCode, getState);
        }

        protected override object GetIdValue()
        {
            return _GUID;
        }
        #endregion
        #endregion

        public override string ToString()
        {
            return this.ExceptionDescription;
        }
    }

    #endregion
    #region Collection Class

    [Serializable]
    public class TreatmentExceptionList : ValmenexHibernateROBusinessListBase<TreatmentExceptionList, TreatmentExceptionInfo>
    {
        /// <summary>
        /// Same text as the placeholder's description, so callers can compare a selected item's
        /// text with it.
        /// </summary>
        public const string NONE_SELECTED = "-- NONE --";

        private TreatmentExceptionList()
        { /* require use of factory method */ }

        /// <summary>
        /// Fetches one center's exceptions sorted by description ascending and passes fetchLocal as
        /// PreferFetchLocal. The placeholder is added in DataPortal_Fetch before the fetched rows
        /// are loaded.
        /// </summary>
        internal static TreatmentExceptionList Get(Guid assistedLivingCenterGuid, bool fetchLocal)
        {
            var exceptionsListCrit = new ListCriteria(typeof(TreatmentExceptionList))
            {
                Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid),
                Sorting = ExtraFilter.SortBy(Columns.ExceptionDescription, SortOrder.Asc),
                PreferFetchLocal = fetchLocal
            };

            return DataPortal.Fetch<TreatmentExceptionList>(exceptionsListCrit);
        }

        protected override void DataPortal_Fetch(Object criteria)
        {
            // Change events are switched off while the list is briefly made writable, so adding
            // the placeholder raises no ListChanged notification. Read-only is switched back on
            // before the base fetch loads the rows.
            this.RaiseListChangedEvents = false;
            // temporarily disable RO logic to ensure we add the dummy exception
            IsReadOnly = false;
            var noneException = TreatmentExceptionInfo.CreateDummyException();
            Add(noneException);
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;

            base.DataPortal_Fetch(criteria);
        }

        #region Data Access
        #region Serialization
        /// <summary>
        /// The list declares no fields of its own, so only base state is registered.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
        #endregion

        #endregion

    }

    #endregion
}
