using System;
using System.Collections.Generic;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface.Data
{
    /// <summary>
    /// The packages (pouches) the pharmacy dispensed for one patient, a PatientPackageList element
    /// with the patient's id as its PatientId attribute.
    /// </summary>
    public class PatientPackageList : DataListBase<PackageData>
    {
        public PatientPackageList(XmlNode node)
            : base(node, "Package")
        {
            _requireUniqueKey = true;
        }

        public string PatientId
        {
            get { return XMLUtil.GetAttribute(_listNode, "PatientId", ""); }
        }

        protected override PackageData OnCreateObject(XmlNode node)
        {
            return new PackageData(node);
        }

        /// <summary>
        /// The package with this barcode, added to the list if it is not there yet.
        /// </summary>
        public PackageData FindOrCreatePackage(string packageId)
        {
            PackageData pkg = this[packageId];
            if (pkg == null)
            {
                pkg = CreateNew();
                pkg.PackageId = packageId;
                Add(pkg);
            }
            return pkg;
        }
    }

    /// <summary>
    /// One package: its barcode, when it is to be given, and the pills (RX numbers) in it.
    /// </summary>
    public class PackageData : DataItemBase
    {
        public PackageData(XmlNode node)
            : base(node, "PackageId")
        {
            _validationDisabled = true;
        }

        public string PackageId
        {
            get { return GetPropertyString("PackageId", null); }
            set { SetProperty("PackageId", value); }
        }

        public DateTime? AdminDate
        {
            get { return GetPropertyDateTime("AdminDate", null); }
            set { SetPropertyDateTime("AdminDate", value); }
        }

        public DateTime? AdminTime
        {
            get { return GetPropertyDateTime("AdminTime", null); }
            set { SetPropertyDateTime("AdminTime", value); }
        }

        public IEnumerable<PillData> Pills
        {
            get
            {
                List<PillData> pills = new List<PillData>();
                foreach (XmlNode node in _node.SelectNodes("PillList/Pill"))
                    pills.Add(new PillData(node));
                return pills;
            }
        }

        public PillData AddPill(string barcode)
        {
            XmlNode pillNode = XMLUtil.AppendChildNode(XMLUtil.GetChildNode(_node, "PillList", true), "Pill");
            return new PillData(pillNode) { Barcode = barcode };
        }

        public PillData AddPill(string barcode, decimal quantity)
        {
            PillData pill = AddPill(barcode);
            pill.Quantity = quantity;
            return pill;
        }

        protected override void OnValidate()
        {
        }
    }

    /// <summary>
    /// One drug in a package, by its RX number barcode, with the quantity when known.
    /// </summary>
    public class PillData : XMLDataClass
    {
        public PillData(XmlNode node)
            : base(node)
        {
        }

        public string Barcode
        {
            get { return GetPropertyString("Barcode", null); }
            set { SetProperty("Barcode", value); }
        }

        public decimal? Quantity
        {
            get { return GetPropertyDecimal("Quantity", null); }
            set { SetProperty("Quantity", value); }
        }
    }
}
