/*
 * Wraps XML nodes as category code settings (a code, a title, display flags and an order type) and
 * collects them in a list keyed for uniqueness. Each CategoryCode property reads and writes a
 * named entry through the inherited property helpers, and CategoryCodeList builds its items
 * through the OnCreateObject override.
 */
using System.Xml;

using GalsaNex.Pharmacy.DataInterface;

namespace GalsaNex.Pharmacy.DataProvider.HL7.QS1
{
    class CategoryCode : DataItemBase
    {
        internal CategoryCode(XmlNode node) : base(node, "Code")
        {
            // Validation is turned off on construction, and OnValidate below is left empty.
            this._validationDisabled = true;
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
        /// Stored under the name "Group", not "GroupAsOne", so stored data must use that name.
        /// </summary>
        public bool GroupAsOne
        {
            get { return GetPropertyBool("Group", false); }
            set { SetPropertyBool("Group", value, false); }
        }

        public bool PrintOnMAR
        {
            get { return GetPropertyBool("PrintOnMAR", false); }
            set { SetPropertyBool("PrintOnMAR", value, false); }
        }

        public bool ShowInMedPass
        {
            get { return GetPropertyBool("ShowInMedPass", false); }
            set { SetPropertyBool("ShowInMedPass", value, false); }
        }

        public bool TitleFromInstructions
        {
            // Stored under the shortened name "TitleFromInst".
            get { return GetPropertyBool("TitleFromInst", false); }
            set { SetPropertyBool("TitleFromInst", value, false); }
        }

        public string Title
        {
            get { return GetPropertyString("Title", ""); }
            set { SetProperty("Title", value); }
        }

        public ImportType OrderType
        {
            // The enum is kept as its integer value, e.g. Treatment as 4, and cast back on read,
            // with Informational (1) passed as the fallback.
            get { return (ImportType)GetPropertyInt("OrderType", (int)ImportType.Informational); }
            set { SetProperty("OrderType", (int)value); }
        }
        public enum ImportType
        {
            Informational = 1,
            Medication = 2,
            Vital = 3,
            Treatment = 4
        }
        protected override void OnValidate()
        {
        }
    }
    class CategoryCodeList : DataListBase<CategoryCode>
    {
        internal CategoryCodeList(XmlNode node) : base(node, "Category")
        {
            // Marks this list as requiring each item's key to be unique.
            _requireUniqueKey = true;
        }

        /// <summary>
        /// Factory override that turns one XML node into a CategoryCode item.
        /// </summary>
        protected override CategoryCode OnCreateObject(XmlNode node)
        {
            return new CategoryCode(node);
        }
    }
}
