/*
 * Wraps a Facility element keyed by its FacilityId attribute and reaches its patients through a
 * lazily built PatientDataList over the PatientList child. ValidateAll checks the facility itself,
 * whose OnValidate adds no issues, and then each patient together with that patient's treatments.
 * FacilityDataList builds one FacilityData for each Facility child.
 */
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface
{
    public class FacilityData : DataItemBase
    {
        public PatientDataList _patientList;

        public FacilityData(XmlNode facilityNode)
            : base(facilityNode, "FacilityId")
        { 
        }

        /// <summary>
        /// Builds a new Facility document around a single patient: the patient's XML is copied into
        /// a PatientList under a Facility element that carries facilityId.
        /// </summary>
        public FacilityData(XmlNode patientNode, string facilityId, bool useUniquePatientId)
            : base(XMLUtil.CreateDocumentNode("<Facility FacilityId='" + facilityId + "'><PatientList>" + patientNode.OuterXml + "</PatientList></Facility>"), "FacilityId")
        {
            // The attribute is written only when the flag is true; when it is false the attribute
            // stays absent, which the getter also reads as false.
            if (useUniquePatientId)
            {
                this.UseUniquePatientId = useUniquePatientId;
            }
        }

        public string ID
        {
            // Read directly from the attribute, while Name goes through GetPropertyString.
            get { return XMLUtil.GetAttribute(_node, "FacilityId", ""); }
            set { XMLUtil.SetAttribute(_node, "FacilityId", value); }
        }

        public bool UseUniquePatientId
        {
            // Only the text "Y" counts as true, and a missing attribute defaults to "N".
            get { return XMLUtil.GetAttribute(_node, "UseUniquePatientId", "N") == "Y"; }
            set { XMLUtil.SetAttribute(_node, "UseUniquePatientId", (value ? "Y" : "N")); }
        }

        public string Name
        {
            get { return GetPropertyString("Name", ""); }
            set { SetProperty("Name", value); }
        }

        protected override void OnValidate()
        {
        }

        public PatientDataList PatientList
        {
            get
            {
                // Built once and cached; it stays null while the element has no PatientList child.
                if (_patientList == null && _node.SelectSingleNode("PatientList") != null)
                {
                    _patientList = new PatientDataList(_node.SelectSingleNode("PatientList"));
                }
                return _patientList;
            }
        }

        /// <summary>
        /// Validate this Facility, and all of its patients
        /// </summary>
        public void ValidateAll()
        {
            this.Validate();
            if (this.PatientList != null)
            {
                foreach (PatientData pat in this.PatientList)
                {
                    pat.ValidateAll();
                }
            }
        }
    }

    public class FacilityDataList : DataListBase<FacilityData>
    {
        public FacilityDataList(XmlNode facilityListNode)
            : base(facilityListNode, "Facility")
        { }

        public FacilityDataList()
            : base("Facility")
        { }

        protected override FacilityData OnCreateObject(XmlNode node)
        {
            return new FacilityData(node);
        }
    }
}
