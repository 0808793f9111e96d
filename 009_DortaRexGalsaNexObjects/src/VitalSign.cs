/*
 * Defines one configurable vital sign for an assisted living center, mapped by NHibernate
 * attributes to tblVitalSign and read through its private fields. The kind of entry is stored as
 * text and parsed into VitalEntryType. That type decides how GetDetailsString describes the
 * allowed values: a min/max range for numbers, or the codes packed into ValueList for lists. New
 * instances come from CreateChild as list children, and RegisterState copies every field,
 * including the cached BuiltIn flag, for mobile serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable]
    [NHibernate.Mapping.Attributes.Class(0, Table = "tblVitalSign", Lazy = false, SelectBeforeUpdate = true)]
    public class VitalSign : BusinessBase<VitalSign>
    {
        #region Fields

        [NHibernate.Mapping.Attributes.Id(0, Name = "_GUID", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [NHibernate.Mapping.Attributes.Generator(1, Class = "guid.comb")]
        private Guid _GUID;

        [NHibernate.Mapping.Attributes.Property(Column = "AssistedLivingCenterGUID", Type = "Guid", Length = 250, Access = "field")]
        private Guid _alcGuid;

        [NHibernate.Mapping.Attributes.Property(Column = "Code", Type = "String", Length = 50, Access = "field")]
        private string _code;

        [NHibernate.Mapping.Attributes.Property(Column = "EntryType", Type = "String", Length = 20, Access = "field")]
        private string _type;

        [NHibernate.Mapping.Attributes.Property(Column = "Title", Type = "String", Length = 200, Access = "field")]
        private string _title;

        [NHibernate.Mapping.Attributes.Property(Column = "ValueList", Type = "String", Length = 2000, Access = "field")]
        private string _valueList;

        [NHibernate.Mapping.Attributes.Property(Column = "MinValue", Type = "Decimal", Access = "field", NotNull = false)]
        private decimal? _minValue;

        [NHibernate.Mapping.Attributes.Property(Column = "MaxValue", Type = "Decimal", Access = "field", NotNull = false)]
        private decimal? _maxValue;

        /// <summary>
        /// Not mapped to a column; BuiltIn fills it lazily and caches it here.
        /// </summary>
        private bool? _builtIn;

        #endregion

        #region Properties

        public Guid GUID
        {
            get { return this._GUID; }
        }

        public string Code
        {
            get { return _code; }
            set { SetPropertyValue(ref this._code, value, "Code"); }
        }

        public string Title
        {
            get { return _title; }
            set { SetPropertyValue(ref this._title, value, "Title"); }
        }

        public VitalEntryType EntryType
        {
            get
            {
                VitalEntryType parsedEnum;
                // If _type is null or holds text that matches no member, TryParse leaves
                // parsedEnum at its default, Number, so unrecognized stored values read as Number.
                Enum.TryParse<VitalEntryType>(_type, out parsedEnum);

                return parsedEnum;
            }
            // Stores the member name, e.g. "YesNo", which is the text the getter parses back.
            set { SetPropertyValue(ref _type, value.ToString()); }
        }

        public string ValueList
        {
            get { return _valueList; }
            set { SetPropertyValue(ref this._valueList, value, "ValueList"); }
        }

        public List<VitalListValue> AvailableValues
        {
            get
            {
                // ValueList holds code=title pairs joined by '|', and the title is optional:
                // "Y=Yes|N" gives codes Y and N with titles Yes and null. Text after a second '='
                // in a pair is dropped. A fresh list is built on each read, so edits to it take
                // effect only when the list is assigned back.
                var list = new List<VitalListValue>();
                if (!string.IsNullOrWhiteSpace(_valueList))
                {
                    var elements = _valueList.Split('|');
                    foreach (string e in elements)
                    {
                        var pair = e.Split('=');
                        list.Add(new VitalListValue() { Code = pair[0], Title = (pair.Length > 1 ? pair[1] : null) });
                    }
                }

                return list;
            }
            set
            {
                // Reverses the getter's encoding and writes a pair with a blank title as the code
                // alone. It assigns through ValueList so the change goes through SetPropertyValue.
                var valueList = "";
                foreach (VitalListValue i in value)
                {
                    if (!string.IsNullOrWhiteSpace(i.Title))
                        valueList += (valueList.Length > 0 ? "|" : "") + i.Code + "=" + i.Title;
                    else
                        valueList += (valueList.Length > 0 ? "|" : "") + i.Code;
                }

                this.ValueList = valueList;
            }
        }

        public decimal? MinValue
        {
            get { return _minValue; }
            set { SetPropertyValue(ref this._minValue, value, "MinValue"); }
        }

        public decimal? MaxValue
        {
            get { return _maxValue; }
            set { SetPropertyValue(ref this._maxValue, value, "MaxValue"); }
        }

        public bool BuiltIn
        {
            get
            {
                // Computed once from the code; the cached value is kept even if Code changes
                // later.
                if (!_builtIn.HasValue)
                    _builtIn = VitalSignsProviderBase.IsBuiltIn(_code);

                return _builtIn.Value;
            }
        }

        #endregion

        protected override object GetIdValue()
        {
            // Gives the base class the row's guid as this object's identity.
            return this._GUID;
        }


        public enum VitalEntryType
        {
            Number,
            Text,
            YesNo,
            List
        }



        #region Methods

        public String GetDetailsString()
        {
            switch (this.EntryType)
            {
                case VitalSign.VitalEntryType.Number:
                    // Missing bounds print as 0, and the 0.### format shows up to three decimals,
                    // so 37.50 prints as 37.5.
                    return $"Value Between {this.MinValue.GetValueOrDefault():0.###} and {this.MaxValue.GetValueOrDefault():0.###}";
                case VitalSign.VitalEntryType.Text:
                    return "";
                case VitalSign.VitalEntryType.YesNo:
                    return "Yes or No";
                case VitalSign.VitalEntryType.List:
                    // Shows only the codes, comma separated, e.g. "Values: Y,N".
                    return "Values: " + String.Join(",", this.AvailableValues.Select(x => x.Code));
                default:
                    return "";
            }
        }

        public class VitalListValue
        {
            public string Code { get; set; }
            public string Title { get; set; }

            public override string ToString()
            {
                // Prints "Y - Yes", or just "N" when the title is empty.
                return Code + (String.IsNullOrEmpty(Title) ? "" : " - " + Title);
            }
        }

        #endregion

        #region Factory Methods

        internal static VitalSign CreateChild(Guid orgGuid, bool isScheduleCode)
        {
            var result = DataPortal.Create<VitalSign>();
            // Ties the new sign to the center passed in; MarkAsChild flags it as a child of the
            // list that adds it.
            result._alcGuid = orgGuid;
            result.MarkAsChild();

            return result;
        }

        protected override void DataPortal_Create()
        {
        }

        #endregion

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            // Each field is matched by its key string, so the keys must stay the same on the
            // writing and the reading side.
            GetOrSet(info, "_GUID", ref this._GUID, getState);
            GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
            GetOrSet(info, "_code", ref _code, getState);
            GetOrSet(info, "_type", ref _type, getState);
            GetOrSet(info, "_title", ref _title, getState);
            GetOrSet(info, "_valueList", ref _valueList, getState);
            GetOrSet(info, "_minValue", ref _minValue, getState);
            GetOrSet(info, "_maxValue", ref _maxValue, getState);
            GetOrSet(info, "_builtIn", ref _builtIn, getState);
        }

        #region Constructors

        private VitalSign() { }


        #endregion
    }
}
