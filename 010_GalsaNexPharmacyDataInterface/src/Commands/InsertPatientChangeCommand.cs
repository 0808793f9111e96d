/*
 * Builds or reads a command whose root holds a PharmacyId value and any number of Patient
 * elements, each exposed as a PatientChangeData wrapper. New patients are created detached from
 * the tree and become part of the command only once passed to AddPatient.
 */
using GalsaNex.Pharmacy.DataInterface.Data;
using System.Collections.Generic;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface.Commands
{
    public class InsertPatientChangeCommand : Command
    {
        public InsertPatientChangeCommand()
            : base("<InsertPatientChanges />")
        {
        }

        public InsertPatientChangeCommand(string xmlStream)
            : base(xmlStream)
        {
        }

        public InsertPatientChangeCommand(XmlNode node)
            : base(node)
        {
        }

        public string PharmacyId
        {
            get { return GetPropertyString("PharmacyId", ""); }
            set { SetProperty("PharmacyId", value); }
        }

        /// <summary>
        /// A new array of wrappers over the direct Patient children is built on each call.
        /// </summary>
        public PatientChangeData[] Patients
        {
            get
            {
                List<PatientChangeData> ret = new List<PatientChangeData>();
                foreach (XmlNode node in this._node.SelectNodes("Patient"))
                    ret.Add(new PatientChangeData(node));
                return ret.ToArray();
            }
        }

        /// <summary>
        /// When there are no patients this returns a new, detached patient. Changes to it stay out
        /// of the command until AddPatient appends it, and each such call creates another one.
        /// </summary>
        public PatientChangeData FirstPatient
        {
            get
            {
                PatientChangeData[] lst = Patients;
                if (lst.Length == 0)
                    return CreatePatient();
                else
                    return lst[0];
            }
        }

        public PatientChangeData CreatePatient()
        {
            return new PatientChangeData(_node.OwnerDocument.CreateElement("Patient"));
        }

        public void AddPatient(PatientChangeData data)
        {
            this._node.AppendChild(data.Node);
        }
    }
}
