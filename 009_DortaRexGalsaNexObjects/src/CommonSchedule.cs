/*
 * Holds one recurrence rule and links it by GUID to a text and a time; NHibernate fills the mapped
 * fields, or the reader constructor does. The rule can be daily, every N days, a 7-character Y/N
 * day-of-week string, or days of the month packed into one int. The linked CommonTime is kept in
 * _time, which the list loader fills from a cache or the CommonTime property loads on first read.
 * Dirty and savable checks and Save also cover that loaded time, so edits made through this object
 * are saved with it. ImportPropertiesFromTreatmentSchedule copies a TreatmentSchedule through the
 * public setters, so change tracking runs for each value.
 */
using System;
using System.Linq;
using System.Data.SqlTypes;
using System.Text;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business;

using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects
{
    /// <summary>
    /// Common Schedules for Patients to save same treatment
    /// </summary>
    [Serializable]
    [Class(Lazy = false, SelectBeforeUpdate = true, Table = "tblCommonSchedule")]
    public class CommonSchedule : BusinessBase<CommonSchedule>
    {
        #region Fields

        /// <summary>
        /// Key of the row; an empty GUID marks an unsaved object, and the guid.comb generator
        /// assigns the value on insert.
        /// </summary>
        [Id(Name = "_GUID", Access = "field", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _GUID;

        //Not : Dirty Fix Had To Name Property name[PropertyName] same as Column[Column] 
        [Property(Column = "TextGUID", Type = "Guid", Access = "field")]
        private Guid _textGUID;

        /// <summary>Common Time ID for Treatment Schedule</summary>

        //Not : Dirty Fix Had To Name Property name[PropertyName] same as Column[Column] 
        [Property(Column = "TimeGUID", Type = "Guid", Access = "field")]
        private Guid _timeGUID;

        /// <summary>Custom time of Treatment Schedule</summary>
        private CommonTime _time; 

        //Not : Dirty Fix Had To Name Property name[PropertyName] same as Column[Column] 
        [Property(Column = "Daily", Type = "Boolean", Access = "field")]
        private bool _daily = true;

        //Not : Dirty Fix Had To Name Property name[PropertyName] same as Column[Column] 
        [Property(Column = "EveryNDays", Type = "Int32", Access = "field")]
        private int _everyNDays;

        //Not : Dirty Fix Had To Name Property name[PropertyName] same as Column[Column] 
        [Property(Column = "DaysOfWeek", Type = "String", Length = 7, Access = "field")]
        private string _daysOfWeek;

        //Not : Dirty Fix Had To Name Property name[PropertyName] same as Column[Column] 
        [Property(Column = "DaysOfMonth", Type = "Int32", Access = "field")]
        private int? _daysOfMonth;

        #endregion

        #region Constructors

        protected CommonSchedule()
        {
            // Prevent direct creation
        }

        /// <summary>
        /// Builds the object from a reader row; a null DaysOfMonth column becomes a null field, not
        /// zero, before Init runs.
        /// </summary>
        public CommonSchedule(SafeDataReader dr)
        {
            _GUID = dr.GetGuid("GUID");
            _textGUID = dr.GetGuid("TextGUID");
            _timeGUID = dr.GetGuid("TimeGUID");
            _daily = dr.GetBoolean("Daily");
            _everyNDays = dr.GetInt32("EveryNDays");
            _daysOfWeek = dr.GetString("DaysOfWeek");
            _daysOfMonth = dr.IsDBNull("DaysOfMonth") ? (int?) null : dr.GetInt32("DaysOfMonth"); ;
            Init();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Takes the first cached time whose GUID matches _timeGUID; with no match _time is null,
        /// and the CommonTime getter then loads it by GUID.
        /// </summary>
        internal void InitTimesFromCache(CommonTimes times)
        {
            var commonTime = times.FirstOrDefault(x => x.GUID == _timeGUID);
            _time = commonTime;
        }

        #endregion

        #region Properties

        #region Time GUID
        public Guid TimeGUID
        {
            get
            {
                return GetPropertyValue(_timeGUID);
            }
            set
            {
                SetPropertyValue(ref _timeGUID, value, "TimeGUID", false);
            }
        }
        #endregion
        /// <summary>
        /// Loads the time on first read and keeps it, so later reads and IsDirty/Save use the same
        /// instance.
        /// </summary>
        public CommonTime CommonTime
        {
            get
            {
                if (_time == null)
                    _time = CommonTime.Get(_timeGUID);
                return _time;
            }
        }

        public Guid TextGuid
        {
            get { return GetPropertyValue(_textGUID); }
            set { SetPropertyValue(ref _textGUID, value, "TextGUID", false); }
        }
 
        public bool Daily
        {
            get
            {
                return _daily;
            }
            set
            {
                SetPropertyValue(ref _daily, value, "Daily");
            }
        }

        /// <summary>
        /// Converts between the packed int and an array with TreatmentSchedule's helpers; the
        /// setter raises PropertyHasChanged only when the packed value differs, so a stored null is
        /// replaced by any assigned array.
        /// </summary>
        public Int32[] DaysOfMonth
        {
            get
            {
                if (!_daysOfMonth.HasValue)
                {
                    return new Int32[] { };
                }
                return TreatmentSchedule.GetDaysOfMonthFromInt(_daysOfMonth.Value);
            }
            set
            {
                var bitValue = TreatmentSchedule.GetDaysOfMonthAsInt(value);
                if (bitValue != _daysOfMonth)
                {
                    _daysOfMonth = bitValue;
                    PropertyHasChanged();
                }
            }
        }

        public Int32 EveryNDays
        {
            get
            {
                return _everyNDays;
            }
            set
            {
                SetPropertyValue(ref _everyNDays, value, "EveryNDays");
            }
        }

        /// <summary>
        /// Each weekday property reads or writes one fixed position of _daysOfWeek, Sunday at 0.
        /// </summary>
        public Boolean Sunday
        {
            get
            {
                return GetPropertyDayOfWeek(0);
            }
            set
            {
                SetPropertyDayOfWeek(0, value);
            }
        }

        public Boolean Monday
        {
            get
            {
                return GetPropertyDayOfWeek(1);
            }
            set
            {
                SetPropertyDayOfWeek(1, value);
            }
        }

        public Boolean Tuesday
        {
            get
            {
                return GetPropertyDayOfWeek(2);
            }
            set
            {
                SetPropertyDayOfWeek(2, value);
            }
        }

        public Boolean Wednesday
        {
            get
            {
                return GetPropertyDayOfWeek(3);
            }
            set
            {
                SetPropertyDayOfWeek(3, value);
            }
        }

        public Boolean Thursday
        {
            get
            {
                return GetPropertyDayOfWeek(4);
            }
            set
            {
                SetPropertyDayOfWeek(4, value);
            }
        }

        public Boolean Friday
        {
            get
            {
                return GetPropertyDayOfWeek(5);
            }
            set
            {
                SetPropertyDayOfWeek(5, value);
            }
        }

        public Boolean Saturday
        {
            get
            {
                return GetPropertyDayOfWeek(6);
            }
            set
            {
                SetPropertyDayOfWeek(6, value);
            }
        }

        /// <summary>
        /// Every value goes through a setter, so only values that differ mark the object changed; a
        /// null CommonTimeGUID becomes Guid.Empty.
        /// </summary>
        public void ImportPropertiesFromTreatmentSchedule(TreatmentSchedule schedule)
        {
            Daily = schedule.Daily;
            Sunday = schedule.Sunday;
            Monday = schedule.Monday;
            Tuesday = schedule.Tuesday;
            Wednesday = schedule.Wednesday;
            Thursday = schedule.Thursday;
            Friday = schedule.Friday;
            Saturday = schedule.Saturday;
            EveryNDays = schedule.NNumberOfDays;
            DaysOfMonth = schedule.DaysOfMonth;
            TimeGUID = schedule.CommonTimeGUID ?? Guid.Empty;
            // Drops a loaded time that belongs to the previous GUID, so the next CommonTime read
            // loads the new one.
            if (_time != null && _time.GUID != _timeGUID)
                _time = null;
            // For a stub schedule, the CommonTime read loads the time when needed, and differing
            // start or end values are written into it, which makes _time dirty so the overrides
            // below save it.
            if (schedule.IsItStubForAutogeneratedTime)
            {
                if (CommonTime.Time != schedule.Time || CommonTime.TimeEnd != schedule.TimeEnd)
                {
                    _time.Time = schedule.Time;
                    _time.TimeEnd = schedule.TimeEnd;
                }
            }
        }

        #endregion

        #region IIdEntity Members

        public Guid GUID
        {
            get { return _GUID; }
        }

        #endregion

        #region IBusinessBase Members

        protected override object GetIdValue()
        {
            return _GUID;
        }

        /// <summary>
        /// A time that was never loaded counts as clean.
        /// </summary>
        public override bool IsDirty
        {
            get { return base.IsDirty || (_time ?.IsDirty ?? false); }
        }

        public override bool IsSavable
        {
            get { return base.IsSavable || (_time ?.IsSavable ?? false); }
        }

        /// <summary>
        /// Saves this row first, then the loaded time in the same session.
        /// </summary>
        public override void Save(NHibernate.ISession session)
        {
            base.Save(session);
            if (_time != null)
                _time.Save(session);
        }

        #endregion

        #region ValidationRules

        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Runs the rules once on the new object and marks it a child, so the owning list handles
        /// its saving.
        /// </summary>
        internal static CommonSchedule CreateChild()
        {
            var child = DataPortal.Create<CommonSchedule>();
            child.ValidationRules.CheckRules();
            child.MarkAsChild();
            return child;
        }

        #endregion

        #region DataPortal Hooks

        protected override void DataPortal_Create()
        {}

        #endregion

        #region Helpers


        
        /// <summary>
        /// A null string first becomes "NNNNNNN"; a copy with one character changed goes to
        /// SetPropertyValue. For example, setting Monday on null gives "NYNNNNN".
        /// </summary>
        private void SetPropertyDayOfWeek(Int32 dayIndex, Boolean value)
        {
            if (_daysOfWeek == null)
            {
                _daysOfWeek = new string('N', 7);
            }
            var sb = new StringBuilder(_daysOfWeek);
            sb[dayIndex] = value ? 'Y' : 'N';
            SetPropertyValue(ref _daysOfWeek, sb.ToString(), "DaysOfWeek");
        }

        /// <summary>
        /// With no string stored, every day reads as false.
        /// </summary>
        private Boolean GetPropertyDayOfWeek(Int32 dayIndex)
        {
            if (_daysOfWeek == null)
            {
                return false;
            }

            return (_daysOfWeek[dayIndex] == 'Y');
        }

        #endregion

        #region Mobile Object
        /// <summary>
        /// Registers each field, the loaded time included, under its own name; the same names serve
        /// both reading and writing state.
        /// </summary>
        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref _GUID, getState);
            GetOrSet(info, "_textGUID", ref _textGUID, getState);
            GetOrSet(info, "_timeGUID", ref _timeGUID, getState);
            GetOrSet(info, "_daily", ref _daily, getState);
            GetOrSet(info, "_everyNDays", ref _everyNDays, getState);
            GetOrSet(info, "_daysOfWeek", ref _daysOfWeek, getState);
            GetOrSet(info, "_daysOfMonth", ref _daysOfMonth, getState);
            GetOrSet(info, "_time", ref _time, getState);
        }
        #endregion

    }
}
