/*
 * Persists one coded text entry for an organization in tblCommonText through NHibernate field
 * mappings. Besides the code and text, it holds flags, an optional dosage, a site rotation pattern
 * and six free-text record slots. Property setters route through SetPropertyValue, while the
 * schedule list sits outside the mapping and is loaded on the first read of Schedules or handed in
 * by SetSchedules. IsDirty, IsSavable and Save look at that list only when it is already loaded,
 * so none of them triggers a fetch. New instances come from CreateChild, and RegisterState carries
 * every field, schedules included, through mobile serialization.
 */
using System;
using NHibernate;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Validation;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable()]
    [Class(0, Table = "tblCommonText", Lazy = false, SelectBeforeUpdate = true)]
    public class CommonText : BusinessBase<CommonText>, IVitalsToRecordObject
    {
        /// <summary>
        /// Primary key, filled by NHibernate's comb GUID generator and read and written on the
        /// field directly; it is exposed read-only through GUID.
        /// </summary>
        [Id(Name = "_GUID", Column = "GUID", Type = "Guid", Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _GUID;

        /// <summary>
        /// Organization the text belongs to; it is set only by CreateChild, has no public property
        /// and is serialized with the rest.
        /// </summary>
        [Property(2, Column = "AssistedLivingCenterGUID", Type = "Guid", Access = "field", Length = 250)]
        private Guid _alcGuid;

        [Property(Column = "Code", Type = "String", Access = "field", Length = 20)]
        private string _code;

        [Property(Column = "Text", Type = "String", Access = "field", Length = 200)]
        private string _text;

        [Property(Column = "IsScheduleCode", Type = "Boolean", Access = "field")]
        private bool _isScheduleCode;

        [Property(Column = "IsPRN", Type = "Boolean", Access = "field")]
        private bool _isPRN;

        /// <summary>
        /// Defaults to true, so a newly created entry shows in dropdowns unless this is cleared.
        /// </summary>
        [Property(Column = "ShowInDropdown", Type = "Boolean", Access = "field")]
        private bool _showInDropdown = true;

        [Property(Column = "Dosage", Type = "Decimal", Access = "field", NotNull = false)]
        private decimal? _dosage;

        [Property(Column = "RecordBodyLocation", Type = "Boolean", Access = "field")]
        private bool _recordBodyLocation;

        [Property(Column = "SiteRotationPattern", Type = "String", Access = "field", Length = 200, NotNull = false)]
        private string _siteRotationPattern;

        [Property(Column = "IsSlidingScale", Type = "Boolean", Access = "field")]
        private bool _isSlidingScale;

        [Property(Column = "IsSelfAdmin", Type = "Boolean", Access = "field")]
        private bool _isSelfAdmin;

        /// <summary>
        /// The six record slots start as empty strings rather than null, so RecordData reads false
        /// on a fresh entry.
        /// </summary>
        [Property(Column = "RecordData1", Type = "String", Access = "field", Length = 50)]
        private string _recordData1 = String.Empty;

        [Property(Column = "RecordData2", Type = "String", Access = "field", Length = 50)]
        private string _recordData2 = String.Empty;

        [Property(Column = "RecordData3", Type = "String", Access = "field", Length = 50)]
        private string _recordData3 = String.Empty;

        [Property(Column = "RecordData4", Type = "String", Access = "field", Length = 50)]
        private string _recordData4 = String.Empty;

        [Property(Column = "RecordData5", Type = "String", Access = "field", Length = 50)]
        private string _recordData5 = String.Empty;

        [Property(Column = "RecordData6", Type = "String", Access = "field", Length = 50)]
        private string _recordData6 = String.Empty;

        [Property(Column = "SeqNo", Type = "Int32", Access = "field")]
        private int _seqNo;

        /// <summary>
        /// Not mapped to a column. Null means the schedules were never loaded or set, and IsDirty,
        /// IsSavable and Save all treat that as nothing to do.
        /// </summary>
        private CommonSchedules _schedules;

        protected CommonText()
        { }

        #region Properties

        public Guid GUID
        {
            get { return this._GUID; }
        }

        public String Code
        {
            get
            {
                return _code;
            }
            set
            {
                SetPropertyValue(ref _code, value, "Code");
            }
        }

        public String Text
        {
            get
            {
                return _text;
            }
            set
            {
                SetPropertyValue(ref _text, value, "Text");
            }
        }

        public Boolean IsScheduleCode
        {
            get
            {
                return _isScheduleCode;
            }
            set
            {
                SetPropertyValue(ref _isScheduleCode, value, "IsScheduleCode");
            }
        }

        public Boolean IsPRN
        {
            get
            {
                return _isPRN;
            }
            set
            {
                SetPropertyValue(ref _isPRN, value, "IsPRN");
            }
        }

        public Boolean ShowInDropdown
        {
            get
            {
                return _showInDropdown;
            }
            set
            {
                SetPropertyValue(ref _showInDropdown, value, "ShowInDropdown");
            }
        }

        public decimal? Dosage
        {
            get
            {
                return _dosage;
            }
            set
            {
                SetPropertyValue(ref _dosage, value, "Dosage");
            }
        }

        public bool RecordBodyLocation
        {
            get
            {
                return _recordBodyLocation;
            }
            set
            {
                SetPropertyValue(ref _recordBodyLocation, value, "RecordBodyLocation");
            }
        }

        public String SiteRotationPattern
        {
            get
            {
                return GetPropertyValue(_siteRotationPattern);
            }
            set
            {
                SetPropertyValue(ref _siteRotationPattern, value, "SiteRotationPattern");
            }
        }

        public bool IsSlidingScale
        {
            get
            {
                return this._isSlidingScale;
            }
            set
            {
                SetPropertyValue(ref this._isSlidingScale, value, "IsSlidingScale");
            }
        }

        public bool IsSelfAdmin
        {
            get { return this._isSelfAdmin; }
            set
            {
                SetPropertyValue(ref this._isSelfAdmin, value, "IsSelfAdmin");
            }
        }

        public Int32 SeqNo
        {
            get { return this._seqNo; }
            set
            {
                SetPropertyValue(ref this._seqNo, value, "SeqNo");
            }
        }

        /// <summary>
        /// Lazy: the first read fetches through CommonSchedules.Get and caches the result, unless
        /// SetSchedules already supplied a list.
        /// </summary>
        public CommonSchedules Schedules
        {
            get
            {
                if (_schedules == null)
                {
                    _schedules = CommonSchedules.Get(this);
                }
                return _schedules;
            }
        }


        /// <summary>
        /// Reads the field rather than Schedules, so checking dirtiness never loads schedules. An
        /// edited loaded schedule list makes the text dirty even when its own columns are
        /// unchanged.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty ||
                    _schedules != null && _schedules.IsDirty;
            }
        }

        /// <summary>
        /// When no schedules are loaded, the null-conditional yields null and null == true is
        /// false, so only the base state counts. Otherwise either side being savable is enough.
        /// </summary>
        public override bool IsSavable
        {
            get
            {
                return base.IsSavable || _schedules?.IsSavable == true;
            }
        }

        /// <summary>
        /// The identity the base class uses is the mapped GUID.
        /// </summary>
        protected override object GetIdValue()
        {
            return this._GUID;
        }

        #endregion

        #region Factory Methods

        #endregion

        #region Child Data Access

        #endregion

        #region Data Access

        /// <summary>
        /// Used by the owning list to attach a batch-loaded schedule list, so later reads of
        /// Schedules skip the per-text fetch.
        /// </summary>
        internal void SetSchedules(CommonSchedules commonSchedules)
        {
            _schedules = commonSchedules;
        }

        /// <summary>
        /// Saves this row first. It then stamps TextGuid with this text's _GUID on every schedule
        /// still marked new and saves the schedule list in the same session. Schedules that are not
        /// new keep their TextGuid. When the list was never loaded or set, only the text itself is
        /// saved.
        /// </summary>
        public override void Save(ISession session)
        {
            base.Save(session);

            if (_schedules == null) return;

            foreach (CommonSchedule schedule in _schedules)
            {
                if (schedule.IsNew)
                {
                    schedule.TextGuid = _GUID;
                }
            }
            _schedules.Save(session);
        }

        #endregion

        #region Data Access Portal

        #endregion

        #region Business Methods

        /// <summary>
        /// Both rules are keyed to property names, so a failure attaches to Code or to Text.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<CommonText>(CodeRequired, "Code");
            ValidationRules.AddRule<CommonText>(TextRequired, "Text");
        }

        #endregion

        #region Validation rules

        /// <summary>
        /// Fails with an error when Code is null or empty. A code made only of spaces passes, since
        /// only IsNullOrEmpty is checked.
        /// </summary>
        protected static bool CodeRequired(object sender, RuleArgs e)
        {
            var commonText = (CommonText)sender;
            if (String.IsNullOrEmpty(commonText.Code))
            {
                e.Description = "Code must be specified.";
                e.Severity = RuleSeverity.Error;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same check for Text: null or an empty string fails with an error, and whitespace passes.
        /// </summary>
        protected static bool TextRequired(object sender, RuleArgs e)
        {
            var commonText = (CommonText)sender;
            if (String.IsNullOrEmpty(commonText.Text))
            {
                e.Description = "Expanded text must be specified.";
                e.Severity = RuleSeverity.Error;
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Creates through the data portal, where DataPortal_Create does nothing, so every other
        /// field keeps its declared default. The organization and schedule flag go straight into
        /// the fields, not through the setters, before the object is marked as a child.
        /// </summary>
        internal static CommonText CreateChild(Guid orgGuid, bool isScheduleCode)
        {
            CommonText child = DataPortal.Create<CommonText>();
            child._alcGuid = orgGuid;
            child._isScheduleCode = isScheduleCode;
            child.MarkAsChild();
            return child;
        }

        protected override void DataPortal_Create()
        {
            // No initialization
        }

        #region IVitalsToRecord

        /// <summary>
        /// True when any of the six slots holds non-blank text. The setter ignores its value.
        /// </summary>
        public bool RecordData { get => !string.IsNullOrWhiteSpace(DataToRecord) || !string.IsNullOrWhiteSpace(DataToRecord2) || !string.IsNullOrWhiteSpace(DataToRecord3) || !string.IsNullOrWhiteSpace(DataToRecord4) || !string.IsNullOrWhiteSpace(DataToRecord5) || !string.IsNullOrWhiteSpace(DataToRecord6); set { } }

        /// <summary>
        /// Fixed at six, matching the slots DataToRecord through DataToRecord6.
        /// </summary>
        public int DataToRecordCount => 6;

        /// <summary>
        /// Each slot passes the column-style names RecordData1 to RecordData6 to SetPropertyValue.
        /// </summary>
        public string DataToRecord { get => _recordData1; set => SetPropertyValue(ref _recordData1, value, "RecordData1"); }

        public string DataToRecord2 { get => _recordData2; set => SetPropertyValue(ref _recordData2, value, "RecordData2"); }

        public string DataToRecord3 { get => _recordData3; set => SetPropertyValue(ref _recordData3, value, "RecordData3"); }

        public string DataToRecord4 { get => _recordData4; set => SetPropertyValue(ref _recordData4, value, "RecordData4"); }

        public string DataToRecord5 { get => _recordData5; set => SetPropertyValue(ref _recordData5, value, "RecordData5"); }

        public string DataToRecord6 { get => _recordData6; set => SetPropertyValue(ref _recordData6, value, "RecordData6"); }
        #endregion

        #region State Registration
        /// <summary>
        /// One method serves both directions: with getState false the values are written, and with
        /// getState true they are read back into the fields. The key strings must therefore match
        /// on both sides. The loaded schedule list, or null, travels with the object.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref _GUID, getState);
            GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
            GetOrSet(info, "_code", ref _code, getState);
            GetOrSet(info, "_text", ref _text, getState);
            GetOrSet(info, "_isScheduleCode", ref _isScheduleCode, getState);
            GetOrSet(info, "_isPRN", ref _isPRN, getState);
            GetOrSet(info, "_showInDropdown", ref _showInDropdown, getState);
            GetOrSet(info, "_dosage", ref _dosage, getState);
            GetOrSet(info, "_recordBodyLocation", ref _recordBodyLocation, getState);
            GetOrSet(info, "_isSlidingScale", ref _isSlidingScale, getState);
            GetOrSet(info, "_isSelfAdmin", ref _isSelfAdmin, getState);
            GetOrSet(info, "_recordData1", ref _recordData1, getState);
            GetOrSet(info, "_recordData2", ref _recordData2, getState);
            GetOrSet(info, "_recordData3", ref _recordData3, getState);
            GetOrSet(info, "_recordData4", ref _recordData4, getState);
            GetOrSet(info, "_recordData5", ref _recordData5, getState);
            GetOrSet(info, "_recordData6", ref _recordData6, getState);
            GetOrSet(info, "_seqNo", ref _seqNo, getState);
            GetOrSet(info, "_siteRotationPattern", ref _siteRotationPattern, getState);
            GetOrSet(info, "_schedules", ref _schedules, getState);
        }
        #endregion
    }
}
