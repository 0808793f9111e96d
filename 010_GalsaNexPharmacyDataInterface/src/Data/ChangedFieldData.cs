using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface.Data
{
    /// <summary>
    /// One changed field of a patient or order change sent to the pharmacy: its name with the old
    /// and new values.
    /// </summary>
    public class ChangedFieldData : XMLDataClass
    {
        public ChangedFieldData(XmlNode node)
            : base(node)
        {
        }

        public string Name
        {
            get { return GetPropertyString("Name", null); }
            set { SetProperty("Name", value); }
        }

        public string OldValue
        {
            get { return GetPropertyString("OldValue", null); }
            set { SetProperty("OldValue", value); }
        }

        public string NewValue
        {
            get { return GetPropertyString("NewValue", null); }
            set { SetProperty("NewValue", value); }
        }
    }
}
