using System;
using System.Collections.Generic;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface.Data
{
    /// <summary>
    /// A pharmacy's custom administration time code (for example "BID") and the times of day it
    /// stands for, from the provider's TimeCodeList configuration.
    /// </summary>
    public class TimeCode : DataItemBase
    {
        public TimeCode(XmlNode node)
            : base(node, "Code")
        {
            _validationDisabled = true;
        }

        public override string ToString()
        {
            return Code;
        }

        public string Code
        {
            get { return GetPropertyString("Code", ""); }
            set { SetProperty("Code", value); }
        }

        /// <summary>
        /// Times as 24-hour "HH:mm", stored joined by '|'. Setting parses each non-blank entry, so
        /// text that is not a time throws FormatException and nothing is changed.
        /// </summary>
        public string[] TimesOfDay
        {
            get
            {
                return GetPropertyString("TimesOfDay", "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            }
            set
            {
                List<string> buffer = new List<string>();
                foreach (string time in value)
                {
                    if (!String.IsNullOrWhiteSpace(time))
                        buffer.Add(DateTime.Parse(time.Trim()).ToString("HH:mm"));
                }
                SetProperty("TimesOfDay", String.Join("|", buffer.ToArray()), "");
            }
        }

        internal string GetDetails()
        {
            return String.Join(", ", TimesOfDay);
        }

        protected override void OnValidate()
        {
        }
    }

    public class TimeCodeList : DataListBase<TimeCode>
    {
        public TimeCodeList(XmlNode node)
            : base(node, "TimeCode")
        {
            _requireUniqueKey = true;
        }

        protected override TimeCode OnCreateObject(XmlNode node)
        {
            return new TimeCode(node);
        }
    }
}
