/*
 * Builds a resident from XML, turns it into HL7 with HL7Util.ConvertToHl7 after the given MSH, and
 * checks the order of the segments and the contents of their fields, including separator escaping
 * and comma-separated lists.
 */
using System;
using System.Linq;
using System.Xml;
using GalsaNex.Pharmacy.DataInterface;
using Xunit;

namespace GalsaNex.Tests.PharmacyInterface
{
    /// <summary>
    /// The HL7 the data interface sends a pharmacy for a resident (PID, PV1, AL1, DG1 after the MSH).
    /// </summary>
    public class HL7UtilTests
    {
        [Fact]
        public void PatientBecomesEscapedHL7Segments()
        {
            XmlDocument doc = new XmlDocument();
            // The last name holds '|', the field separator, and both the physician and the
            // allergies hold a comma, so escaping and list splitting are both exercised.
            doc.LoadXml("<Patient><PatientId>P100</PatientId><FirstName>Ann</FirstName><LastName>O|Neil</LastName>" +
                        "<DOB>1940-02-03</DOB><Gender>F</Gender><Room>12B</Room><CartExternalId>CART1</CartExternalId>" +
                        "<Physician>Smith, John</Physician><Allergies>Penicillin, Latex</Allergies><Diagnosis>Gout</Diagnosis></Patient>");
            PatientData patient = new PatientData(doc.DocumentElement);

            // RemoveEmptyEntries keeps an empty piece from a trailing or doubled CRLF from being
            // counted as a segment.
            string[] segments = HL7Util.ConvertToHl7("FAC1", patient, "MSH|^~\\&|GN|FAC1|RX|PHARM|20240102||ADT^A08|1|P|2.5")
                .Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            Assert.Equal(new[] { "MSH", "PID", "PV1", "AL1", "AL1", "DG1" }, segments.Select(s => s.Substring(0, 3)));
            string[] pid = segments[1].Split('|');
            Assert.Equal("P100", pid[2]);
            // The '|' in the last name becomes \F\, so splitting on '|' still leaves the whole
            // name in field 5.
            Assert.Equal("O\\F\\Neil^Ann^", pid[5]);
            Assert.Equal("19400203", pid[7]);
            string[] pv1 = segments[2].Split('|');
            Assert.Equal("CART1^12B^^FAC1", pv1[3]);
            // "Smith, John" is split at the comma into last and first name, and the first name
            // keeps its leading space.
            Assert.Equal("^Smith^ John", pv1[7]);
            // The second allergy is numbered 2 and, unlike the physician's first name, loses its
            // leading space.
            Assert.Equal("AL1|2||Latex|||", segments[4]);
            Assert.Equal("DG1|1|||Gout", segments[5]);
        }
    }
}
