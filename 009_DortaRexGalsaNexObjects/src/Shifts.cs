/*
 * Defines the editable list of shift times for one facility and the ShiftTime record it holds,
 * mapped with NHibernate to tblShiftTime. Shifts.Get fetches rows filtered by AlcGuid and stores
 * that GUID on the list. AddNewCore and AddWithName then use it to stamp each new ShiftTime
 * created through CreateChild. ShiftTime keeps its start and end times as short time strings and
 * converts them to and from DateTime in its properties.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable]
    public class Shifts : BusinessListBase<Shifts, ShiftTime>
    {
        /// <summary>
        /// Set by Get after fetching and serialized in RegisterState; new children take this value
        /// as their AlcGUID.
        /// </summary>
        private Guid _alcGUID;

        protected override object AddNewCore()
        {
            var item = ShiftTime.CreateChild(_alcGUID);
            Add(item);
            return item;
        }

        /// <summary>
        /// Goes through the override above, so the shift is created as a child of this list's
        /// facility.
        /// </summary>
        public ShiftTime AddWithName(string text)
        {
            var obj = (ShiftTime) AddNewCore();
            obj.Name = text;
            return obj;
        }

        /// <summary>
        /// Finds the first shift whose Name equals text exactly and case-sensitively, or returns
        /// null.
        /// </summary>
        public new ShiftTime this[string text]
        {
            get
            {
                foreach (ShiftTime items in this)
                {
                    if (items.Name == text)
                        return items;
                }

                return null;
            }
        }

        private Shifts()
        {
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }

        public static Shifts Get(Guid assistedLivingCenterGuid)
        {
            // No sorting is given, so shifts come back in whatever order the fetch returns them.
            var list = DataPortal.Fetch<Shifts>(new ListCriteria(typeof(Shifts))
            {
                Filter = ExtraFilter.Equals("AlcGuid", assistedLivingCenterGuid)
            });

            list._alcGUID = assistedLivingCenterGuid;
            return list;
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_alcGUID), ref _alcGUID, getState);
        }
    }

    #region ShiftTime

    [Serializable]
    [NHibernate.Mapping.Attributes.ClassAttribute(0, Table = "tblShiftTime", Lazy = false)]
    public class ShiftTime : BusinessBase<ShiftTime>
    {
        [NHibernate.Mapping.Attributes.Id(1,
            Name = nameof(_guid),
            Type = "Guid",
            UnsavedValue = "{00000000-0000-0000-0000-000000000000}",
            Access = "field",
            Column = "GUID")]
        [NHibernate.Mapping.Attributes.Generator(2, Class = "guid.comb")]
        private Guid _guid;

        /// <summary>
        /// NHibernate version column, incremented on each update and used for optimistic
        /// concurrency checks.
        /// </summary>
        [NHibernate.Mapping.Attributes.Version(
            Name = nameof(_recordVersion),
            Access = "field",
            Column = "Version",
            Type = "Int32")]
        private int _recordVersion;

        [NHibernate.Mapping.Attributes.Property(3, Column = "AlcGUID", Type = "Guid", Access = "field")]
        private Guid _alcGUID;

        /// <summary>
        /// Name, TimeFrom and TimeTo are each limited to 10 characters in the table.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(4,
            Column = "Name",
            Type = "String",
            Length = 10,
            Access = "field")]
        private string _name;

        [NHibernate.Mapping.Attributes.Property(5,
            Column = "TimeFrom",
            Type = "String",
            Length = 10,
            Access = "field")]
        private string _timeFrom;

        [NHibernate.Mapping.Attributes.Property(6,
            Column = "TimeTo",
            Type = "String",
            Length = 10,
            Access = "field")]
        private string _timeTo;

        /// <summary>
        /// Stores only the current culture's short time text; for example, 14:30 becomes '2:30 PM'
        /// under en-US. Reading parses it back, so the date part is today's and seconds are lost,
        /// and a null string reads as DateTime.MinValue.
        /// </summary>
        public DateTime TimeFrom
        {
            get { return Convert.ToDateTime(_timeFrom); }
            set { SetPropertyValue(ref _timeFrom, value.ToShortTimeString()); }
        }

        public DateTime TimeTo
        {
            get { return Convert.ToDateTime(_timeTo); }
            set { SetPropertyValue(ref _timeTo, value.ToShortTimeString()); }
        }

        public string Name
        {
            get { return _name; }
            set { SetPropertyValue(ref _name, value); }
        }

        protected override object GetIdValue()
        {
            return _guid;
        }

        public Guid GUID
        {
            get { return _guid; }
        }

        protected override void AddBusinessRules()
        {
        }

        /// <summary>
        /// Creates the item through the data portal, marks it as a child of a list and binds it to
        /// the given facility.
        /// </summary>
        internal static ShiftTime CreateChild(Guid assistedLivingCenterGUID)
        {
            var item = DataPortal.Create<ShiftTime>();
            item.MarkAsChild();
            item._alcGUID = assistedLivingCenterGUID;
            return item;
        }

        /// <summary>
        /// Fetches a single record, of ShiftTime or a subtype, by its GUID.
        /// </summary>
        public static T Get<T>(Guid id) where T : ShiftTime
        {
            return DataPortal.Fetch<T>(new IdentityCriteria(typeof(T), id));
        }

        /// <summary>
        /// Empty, so a new shift starts with default fields until CreateChild sets the facility
        /// GUID.
        /// </summary>
        protected override void DataPortal_Create()
        {
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_guid), ref _guid, getState);
            GetOrSet(info, nameof(_recordVersion), ref _recordVersion, getState);
            GetOrSet(info, nameof(_alcGUID), ref _alcGUID, getState);
            GetOrSet(info, nameof(_name), ref _name, getState);
            GetOrSet(info, nameof(_timeFrom), ref _timeFrom, getState);
            GetOrSet(info, nameof(_timeTo), ref _timeTo, getState);
        }
    }

    #endregion
}
