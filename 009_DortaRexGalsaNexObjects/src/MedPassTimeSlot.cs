/*
 * Business object for one named time window, such as a med pass or a shift, belonging to one
 * assisted living center. It is mapped to tblMedPassTimeSlot through NHibernate attributes and is
 * change tracked. Start and end keep only their time of day, stored on the SqlDateTime minimum
 * date. TodayStartTime, TodayEndTime and TimeSpan place that window on PassDate, and move the end
 * to the next day when the window crosses midnight. PassGroup and PassDate are unmapped, in-memory
 * selections, but RegisterState still carries them through mobile serialization. New instances
 * come from CreateChild, and existing ones are loaded or deleted through the DataPortal factories.
 */
using System;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Validation;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable]
    [Class(0, Table = "tblMedPassTimeSlot", Lazy = false, SelectBeforeUpdate = true)]
    [ChangeTracking(TypeName = "PassTime", Enabled = true, VersionMember = "_recordVersion", GUIDMember ="_GUID", ParentGUIDMember = "_alcGuid")]
    public class MedPassTimeSlot : Business.Base.BusinessBase<MedPassTimeSlot>
    {
        #region Private Fields
        [Id(Name = "_GUID", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(1, Class = "guid.comb")]
        private Guid _GUID;

        [Version(Name = "_recordVersion", Column = "Version", Type = "Int32", Access = "field")]
        private int _recordVersion;

        [Property(2, Column = "AssistedLivingCenterGUID", Type = "Guid", Length = 250, Access = "field")]
        private Guid _alcGuid;

        [Property(3, Column = "MedPassType", Type = "String", Length = 10, Access = "field")]
        private string _medPassType = string.Empty;

        [Property(3, Column = "StartTime", Type = "DateTime", Access = "field")]
        private DateTime _startTime = DateTime.MinValue;

        [Property(3, Column = "EndTime", Type = "DateTime", Access = "field")]
        private DateTime _endTime = DateTime.MinValue;

        [Property(Column = "PassTypeGroup", Type = "String", Length = 50, Access = "field")]
        private string _passTypeGroup = string.Empty;

        [Property(Column = "DisplayName", Type = "String", Length = 50, Access = "field")]
        private string _displayName = string.Empty;


        /// <summary>
        /// Not mapped to a column. When set, it overrides the stored GroupType for PassGroup.
        /// </summary>
        private TimeSlotGroup? _usedForGroup = null;
        /// <summary>
        /// Not mapped either. While null, PassDate falls back to the current day.
        /// </summary>
        private DateTime? _selectedPassDate = null;

        public static string StartTimePropertyName = "StartTime";
        public static string EndTimePropertyName = "EndTime";
        
        #endregion


        protected MedPassTimeSlot() { /* Require use of factory methods */ }

        #region Properties

        /// <summary>
        /// An empty stored string reads as AM. Enum.Parse throws if the column holds text that is
        /// not a TimeSlotType name. The setter stores the enum name.
        /// </summary>
        public virtual TimeSlotType MedPassType
        {
            get => !string.IsNullOrEmpty(_medPassType) ? (TimeSlotType)Enum.Parse(typeof(TimeSlotType), _medPassType) : TimeSlotType.AM;
            set => SetPropertyValue(ref _medPassType, value.ToString());
        }

        /// <summary>
        /// The same as MedPassType, but for the group column, where an empty value reads as
        /// MedPass.
        /// </summary>
        public virtual TimeSlotGroup GroupType
        {
            get => !string.IsNullOrEmpty(_passTypeGroup) ? (TimeSlotGroup)Enum.Parse(typeof(TimeSlotGroup), _passTypeGroup) : TimeSlotGroup.MedPass;
            set => SetPropertyValue(ref _passTypeGroup, value.ToString());
        }

        /// <summary>
        /// Gets or sets which group this slot represents.
        /// For example you must know if this is a shift or a med pass slot.
        /// </summary>
        public TimeSlotGroup PassGroup
        {
            // The in-memory override wins. Otherwise the persisted GroupType is used.
            get => _usedForGroup ?? GroupType;
            set => _usedForGroup = value;
        }

        /// <summary>
        /// Gets or sets the date of a pass group to find/select the proper slot times for.
        /// </summary>
        public virtual DateTime PassDate
        {
            // DateTime.Today is read again on each get while no date is set, so the value moves
            // forward at midnight.
            get => _selectedPassDate ?? DateTime.Today;
            set => _selectedPassDate = value;
        }

        public virtual DateTime StartTime
        {
            get => _startTime;
            set
            {
                //This will adjust the date to 1/1/1753 - reason being SQL lacks millisecond precision so we need a solid reference to all databases are using the exactly same date.
                var startTime = System.Data.SqlTypes.SqlDateTime.MinValue.Value;

                // Keeps only the time of day. For example, a value of 10:30 on any date is stored
                // as 10:30 on the SqlDateTime minimum date, so equal times always compare equal
                // whatever date they came with.
                startTime = startTime.Add(value - value.Date);
                // The change is raised only when the normalized time differs, so setting the same
                // time again does not mark the object dirty.
                if (!_startTime.Equals(startTime))
                {
                    _startTime = startTime;
                    PropertyHasChanged();
                }
            }
        }

        public Guid GUID
        {
            get
            {
                return this._GUID;
            }
        }

        public virtual DateTime EndTime
        {
            get => _endTime;

            set
            {
                //This will adjust the date to 1/1/1753 - reason being SQL lacks millisecond precision so we need a solid reference to all databases are using the exactly same date.
                var endTime = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                // The same normalization as StartTime. The date part of value is dropped.
                endTime = endTime.Add(value - value.Date);
                if (!_endTime.Equals(endTime))
                {
                    _endTime = endTime;
                    PropertyHasChanged();
                }
            }
        }

        public DateTime TodayStartTime => GetPassDateTime(StartTime);

        public DateTime TodayEndTime
        {
            get
            {
                DateTime end_time = GetPassDateTime(EndTime);
                // For a slot from 7:00 PM to 6:59:59 AM, the start falls on PassDate and the end
                // on the day after.
                return IsSpanningMidnightSlot ? end_time.AddDays(1) : end_time;
            }
        }

        /// <summary>
        /// With the example above, the span is 11:59:59. For a slot whose start and end are equal,
        /// it is zero.
        /// </summary>
        public TimeSpan TimeSpan => TodayEndTime - TodayStartTime;

        /// <summary>
        /// The comparison is strict, so equal start and end times do not count as crossing
        /// midnight.
        /// </summary>
        public bool IsSpanningMidnightSlot => StartTime.TimeOfDay > EndTime.TimeOfDay;

        [ChangeTrackingProperty(UseForInsert = true, PropertyName = "DisplayName")]
        public string DisplayName
        {
            get => _displayName;
            set => SetPropertyValue(ref _displayName, value);
        }

        #endregion

        /// <summary>
        /// Adds a stored time of day to the start of PassDate's day.
        /// </summary>
        private DateTime GetPassDateTime(DateTime time)
        {
            return PassDate.Date + time.TimeOfDay;
        }

        #region Validation Rules

        protected override object GetIdValue()
        {
            return _GUID;
        }

        /// <summary>
        /// Registers the title check on DisplayName. CreateChild runs it right away, so a new slot
        /// is invalid until it is given a name.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<MedPassTimeSlot>(TitleRequired, "DisplayName");
        }

        /// <summary>
        /// A null or empty DisplayName fails the rule with Error severity.
        /// </summary>
        protected static bool TitleRequired(object sender, RuleArgs args)
        {
            if (string.IsNullOrEmpty(((MedPassTimeSlot)sender).DisplayName))
            {
                args.Description = "Title must be specified.";
                args.Severity = RuleSeverity.Error;
                return false;
            }
            else
                return true;
        }

        #endregion


        #region Factory Methods

        /// <summary>
        /// Sets the center GUID straight on the field, without a change notice, and then runs the
        /// rules, so the returned slot already carries its broken-rule state.
        /// </summary>
        internal static MedPassTimeSlot CreateChild(Guid orgGuid)
        {
            MedPassTimeSlot machineConfig = DataPortal.Create<MedPassTimeSlot>();
            machineConfig._alcGuid = orgGuid;
            machineConfig.ValidationRules.CheckRules();
            return machineConfig;
        }

        /// <summary>
        /// Loads one slot by its GUID through the data portal.
        /// </summary>
        public static MedPassTimeSlot Get(Guid guid)
        {
            return DataPortal.Fetch<MedPassTimeSlot>(new IdentityCriteria(typeof(MedPassTimeSlot), guid));
        }

        /// <summary>
        /// Deletes the stored slot with that GUID through the data portal, without loading it
        /// first.
        /// </summary>
        public static void Delete(Guid guid)
        {
            DataPortal.Delete(new IdentityCriteria(typeof(MedPassTimeSlot), guid));
        }

		#endregion

        protected override void DataPortal_Create()
        {
        }


        /// <summary>
        /// Mobile serialization covers the mapped columns and also the unmapped PassGroup and
        /// PassDate selections. The keys must match on both ends.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

			GetOrSet(info, "_GUID", ref _GUID, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
            GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
            GetOrSet(info, "_medPassType", ref _medPassType, getState);
            GetOrSet(info, "_startTime", ref _startTime, getState);
            GetOrSet(info, "_endTime", ref _endTime, getState);
            GetOrSet(info, "_passTypeGroup", ref _passTypeGroup, getState);
            GetOrSet(info, "_displayName", ref _displayName, getState);
            GetOrSet(info, "_usedForGroup", ref _usedForGroup, getState);
            GetOrSet(info, "_selectedPassDate", ref _selectedPassDate, getState);
        }

    }
}
