/*
 * Wraps a Pharmacy element keyed by PharmacyId, with only an ID and a name; validation reports an
 * Error when the ID is empty. PharmacyDataList builds one PharmacyData for each Pharmacy child,
 * and because the item constructor is internal, items come from the list or from other code in
 * this assembly.
 */
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface
{
    public class PharmacyData : DataItemBase
    {   
        internal PharmacyData(XmlNode pharmacyNode)
            : base(pharmacyNode, "PharmacyId")
        { 
        }

        public string ID
        {
            get { return GetPropertyString("PharmacyId", ""); }
            set { SetProperty("PharmacyId", value); }
        }

        public string Name
        {
            get { return GetPropertyString("Name", ""); }
            set { SetProperty("Name", value); }
        }

        protected override void OnValidate()
        {
            // The issue text names the property "ID", while the value itself is stored under
            // "PharmacyId".
            CheckForMissingValues(ValidationIssueLevel.Error,
                "ID", ID, "");
        }
    }

    public class PharmacyDataList : DataListBase<PharmacyData>
    {
        public PharmacyDataList(XmlNode pharmacyListNode)
            : base(pharmacyListNode, "Pharmacy")
        { }

        public PharmacyDataList()
            : base("Pharmacy")
        { }

        protected override PharmacyData OnCreateObject(XmlNode node)
        {
            return new PharmacyData(node);
        }
    }
}
