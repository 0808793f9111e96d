/*
 * Builds trimmed XML copies of imported data that keep only one patient and, optionally, one
 * treatment. GetParsedMessageXml takes the patient from the facility node and wraps it in a new
 * Facility/PatientList document. GetSourceEventMessage trims a raw source message in one of two
 * ways: either an UpdateFacilityData envelope, or, for one provider matched by title, a namespaced
 * document whose Drug elements are filtered by PDId. Both apply the same treatment rule: a
 * treatment id keeps only the matching Treatment, and no id empties the TreatmentList.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Xml = System.Xml;

namespace GalsaNex.Pharmacy.DataInterface.Util
{
    public class ImportLogHelper
    {
        public static string GetParsedMessageXml(FacilityData facilityData, string patientId, string treatmentId = null)
        {
            // Parsing OuterXml produces a separate tree, so the removals below leave
            // facilityData.Node untouched. Every Patient element is expected to have a PatientId
            // child, because the lambda reads it directly.
            var patient = XDocument.Parse(facilityData.Node.OuterXml)
                .Descendants("Patient")
                .FirstOrDefault(e => e.Element("PatientId").Value.Equals(patientId));

            XElement treatmentList = patient?.Element("TreatmentList");
            // With treatmentId "T2" and treatments T1 and T2, the list ends holding only T2, and
            // if none match it ends empty. Without an id the list is cleared, so only
            // patient-level data remain.
            if (treatmentList != null && !String.IsNullOrEmpty(treatmentId))
            {
                var treatment = treatmentList.Descendants("Treatment")
                    .FirstOrDefault(e => e.Element("UniqueId") != null && e.Element("UniqueId").Value.Equals(treatmentId));
                treatmentList.RemoveAll();
                if (treatment != null)
                    treatmentList.Add(treatment);
            }
            else
            {
                treatmentList?.RemoveAll();
            }

            XDocument parsedMessage = new XDocument();
            parsedMessage.Add(new XElement("Facility", 
                new XAttribute("FacilityId",  facilityData.ID)));

            // If no patient matched, patient is null and LINQ to XML ignores null content, so the
            // PatientList is written empty.
            parsedMessage.Element("Facility")?.Add(new XElement("PatientList", patient));

            return parsedMessage.ToString();
        }

        public static string GetSourceEventMessage(IDataProvider provider, string sourceMessage, PatientData patientData, TreatmentData treatmentData = null)
        {
            string patientId = patientData.PatientID;
            string treatmentId = treatmentData?.UniqueId;

            // Only text beginning exactly with this tag takes the envelope path; a leading XML
            // declaration or whitespace sends it to the else branch.
            if (!String.IsNullOrEmpty(sourceMessage) && sourceMessage.StartsWith("<UpdateFacilityData>"))
            {
                var updateEventXmlObj = XDocument.Parse(sourceMessage);
                var data = updateEventXmlObj.Element("UpdateFacilityData")?.Element("Data");

                if (data != null)
                {
                    var facility = data.Element("Facility");
                    XElement patientList = facility?.Element("PatientList");
                    // The patient is searched across all of Data, not only under the facility's
                    // PatientList.
                    var patient = data.Descendants("Patient")
                        .FirstOrDefault(e => e.Element("PatientId").Value.Equals(patientId));

                    XElement treatmentList = patient?.Element("TreatmentList");
                    if (treatmentList != null && !String.IsNullOrEmpty(treatmentId))
                    {
                        var treatment = treatmentList.Descendants("Treatment")
                            .FirstOrDefault(e => e.Element("UniqueId") != null && e.Element("UniqueId").Value.Equals(treatmentId));
                        treatmentList.RemoveAll();
                        if (treatment != null)
                            treatmentList.Add(treatment);
                    }
                    else
                    {
                        treatmentList?.RemoveAll();
                    }

                    // The patient list is refilled with only the matched patient, and a null
                    // patient leaves it empty.
                    if (patientList != null)
                    {
                        patientList.RemoveAll();
                        patientList.Add(patient);
                    }


                    // Only the Facility element is returned, without the envelope, or null when
                    // Data has no Facility; a missing Data falls through and returns the message
                    // unchanged.
                    return facility?.ToString();
                }
            }
            else
            {
                // Other non-envelope messages are returned unchanged.
                if (provider.Title == "Boots UK Provider")
                {
                    Xml.XmlDocument doc = new Xml.XmlDocument();
                    // With no resolver, loading does not fetch external DTDs or entities.
                    doc.XmlResolver = null;
                    doc.LoadXml(sourceMessage);

                    Xml.XmlNamespaceManager manager = new Xml.XmlNamespaceManager(doc.NameTable);
                    manager.AddNamespace("bk", "Smartscript/EmarSchema");

                    Xml.XmlNodeList Drugs = doc.SelectNodes("//bk:Drug", manager);

                    // A Drug whose PDId differs from treatmentId is removed, and a Drug without
                    // PDId stays. With a null treatmentId, every Drug that has a PDId is removed,
                    // because Equals(null) is false.
                    for (int i = 0; i < Drugs.Count; i++)
                    {
                        var pdid = Drugs[i].SelectSingleNode("bk:PDId", manager);
                        if (pdid != null && !pdid.InnerText.Equals(treatmentId))
                        {
                            Drugs[i].ParentNode?.RemoveChild(Drugs[i]);
                        }
                    }
                

                    return Utilities.PrettyXml(doc.OuterXml);
                }
            }

            return sourceMessage;
        }

    }
}
