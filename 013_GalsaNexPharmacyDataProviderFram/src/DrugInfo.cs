/*
 * Holds read-only descriptive fields for one drug, filled either from an inventory product XML
 * node or from values passed in by the caller; the properties only expose what a constructor
 * stored.
 */
namespace GalsaNex.Pharmacy.DataProvider.FrameworkLTC
{
    class DrugInfo
    {
        private string _name;
        private string _NDC;
        private string _Strength;
        private string _DosageForm;
        private bool?  _controlled;
        private int?   _classNo;

        /// <summary>
        /// Reads four child values through XMLUtil.GetNodeValue, passing "" as the last argument;
        /// controlled status and DEA class stay null here.
        /// </summary>
        public DrugInfo(System.Xml.XmlNode invProductNode)
        {
            _name       = DataInterface.XMLUtil.GetNodeValue(invProductNode, "ProdName", "");
            _NDC        = DataInterface.XMLUtil.GetNodeValue(invProductNode, "NDC", "");
            _Strength   = DataInterface.XMLUtil.GetNodeValue(invProductNode, "Strength", "");
            _DosageForm = DataInterface.XMLUtil.GetNodeValue(invProductNode, "DosageForm", "");
        }

        /// <summary>
        /// The argument order puts form before strength, unlike the field and property order, so
        /// callers must not swap them.
        /// </summary>
        public DrugInfo(string name, string ndc, string form, string strength, bool? controlled, int? classNo)
        {
            _name = name;
            _NDC = ndc;
            _DosageForm = form;
            _Strength = strength;
            _controlled = controlled;
            _classNo = classNo;
        }

        public string Name       { get { return _name; } }
        public string NDC        { get { return _NDC; } }
        public string Strength   { get { return _Strength; } }
        public string DosageForm { get { return _DosageForm; } }
        /// <summary>
        /// Null when built from XML or when the caller passed null.
        /// </summary>
        public bool?  IsControlled    { get { return _controlled; } }
        public int?   DEAClassNumber { get { return _classNo; } }
    }
}
