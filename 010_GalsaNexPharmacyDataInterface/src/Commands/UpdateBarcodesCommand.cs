/*
 * Carries barcode package data for one facility: a Facility element holding PatientPackageList
 * entries keyed by a PatientId attribute, plus lookups into a patient list. A parsed node must
 * contain a Facility element. The facility-id constructor builds a new command through the base
 * class and adds an empty PackageList. The facility id also serves as the lock key, so commands
 * for the same facility share one key.
 */
using GalsaNex.Pharmacy.DataInterface.Data;
using System;
using System.Collections.Generic;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface.Commands
{
    public class UpdateBarcodesCommand : UpdateDataCommand
    {
        private XmlNode _facilNode = null;
        private FacilityData _facilData;

        internal UpdateBarcodesCommand(XmlNode node)
            : base(node)
        {
            // The // path searches the whole owning document, and the first Facility element found
            // is used.
            this._facilNode = node.SelectSingleNode("//Facility");

            if (this._facilNode == null)
                throw new ArgumentException("UpdateBarcodesData command must have a Facility Element.");
        }

        public UpdateBarcodesCommand(string facilityId) :
            base("UpdateBarcodesData", "Facility", facilityId)
        {
            this._facilNode = this._node.SelectSingleNode("//Facility");
            XMLUtil.AppendChildNode(this._facilNode, "PackageList");
        }

        public string FacilityId { get { return XMLUtil.GetAttribute(_facilNode, "FacilityId", ""); } }

        public override string ThreadLockKey
        {
            get
            {
                return FacilityId;
            }
        }

        /// <summary>
        /// Created on first use and cached, so repeated reads return the same FacilityData over
        /// _facilNode.
        /// </summary>
        public FacilityData Facility
        {
            get
            {
                if (_facilData == null)
                    _facilData = new FacilityData(_facilNode);
                return _facilData;
            }
        }

        /// <summary>
        /// The // path matches PatientPackageList elements anywhere in the document, not only those
        /// under _facilNode.
        /// </summary>
        public PatientPackageList[] PatientPackages
        {
            get
            {
                List<PatientPackageList> ret = new List<PatientPackageList>();
                foreach (XmlNode node in this._node.SelectNodes("//PatientPackageList"))
                    ret.Add(new PatientPackageList(node));

                return ret.ToArray();
            }
        }

        /// <summary>
        /// Looks for a list whose PatientId attribute equals patId anywhere in the document and
        /// otherwise appends a new one under the facility node. Two calls with the same id
        /// therefore return wrappers over one element.
        /// </summary>
        public PatientPackageList GetOrCreatePatientPackages(string patId)
        {
            var node = this._node.SelectSingleNode("//PatientPackageList[@PatientId='" + patId + "']");
            if (node == null)
            {
                node = XMLUtil.AppendChildNode(_facilNode, "PatientPackageList");
                XMLUtil.SetAttribute(node, "PatientId", patId);
            }
            return new PatientPackageList(node);
        }

        /// <summary>
        /// Matches the Patient by a PatientId child element under PatientList. Returns null when
        /// the patient or its TreatmentList is missing.
        /// </summary>
        public XmlNode GetTreatmentListNode(string patientId)
        {
            XmlNode lst = null;

            var pNode = _facilNode.SelectSingleNode("PatientList/Patient[PatientId='" + patientId + "']");
            if (pNode != null)
                lst = pNode.SelectSingleNode("TreatmentList");
            return lst;
        }
    }
}
