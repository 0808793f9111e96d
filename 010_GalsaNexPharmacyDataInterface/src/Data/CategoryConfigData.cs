using System;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface.Data
{
    /// <summary>
    /// How orders of one pharmacy category code are imported: as medications, treatments, vital
    /// signs or informational orders, and with which title and display options. Held in the
    /// provider's configuration as a Category element keyed by Code.
    /// </summary>
    public class CategoryConfigData : DataItemBase
    {
        /// <summary>
        /// Stored by its letter, as in the providers' category files: M, T, V or I.
        /// </summary>
        public enum ImportType
        {
            Medication = 'M',
            Treatment = 'T',
            Vital = 'V',
            Informational = 'I'
        }

        public CategoryConfigData(XmlNode node)
            : base(node, "Code")
        {
            // Configuration entries are edited by hand in the admin screens; nothing to check.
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

        public string Title
        {
            get { return GetPropertyString("Title", ""); }
            set { SetProperty("Title", value); }
        }

        /// <summary>
        /// A missing or unknown letter reads as Medication.
        /// </summary>
        public ImportType OrderType
        {
            get
            {
                string code = GetPropertyString("ImportType", "M");
                ImportType type = (ImportType)code[0];
                return Enum.IsDefined(typeof(ImportType), type) ? type : ImportType.Medication;
            }
            set { SetProperty("ImportType", ((char)value).ToString()); }
        }

        public bool PrintOnMAR
        {
            get { return GetPropertyBool("OnMAR", false); }
            set { SetPropertyBool("OnMAR", value, false); }
        }

        public bool ShowInMedPass
        {
            get { return GetPropertyBool("MedPass", false); }
            set { SetPropertyBool("MedPass", value, false); }
        }

        public bool TitleFromInstructions
        {
            get { return GetPropertyBool("TitleFromInst", false); }
            set { SetPropertyBool("TitleFromInst", value, false); }
        }

        public bool InsertOnly
        {
            get { return GetPropertyBool("InsertOnly", false); }
            set { SetPropertyBool("InsertOnly", value, false); }
        }

        public bool IsTitleEditable
        {
            get { return GetPropertyBool("TitleEditable", false); }
            set { SetPropertyBool("TitleEditable", value, false); }
        }

        protected override void OnValidate()
        {
        }
    }

    public class CategoryConfigList : DataListBase<CategoryConfigData>
    {
        public CategoryConfigList(XmlNode node)
            : base(node, "Category")
        {
            // Each code maps to exactly one configuration.
            _requireUniqueKey = true;
        }

        protected override CategoryConfigData OnCreateObject(XmlNode node)
        {
            return new CategoryConfigData(node);
        }
    }
}
