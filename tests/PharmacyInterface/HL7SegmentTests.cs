using System;
using System.Linq;
using System.Xml;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.HL7Response.Segments;
using NHapi.Base.Model;
using NHapi.Base.Parser;
using Xunit;

namespace GalsaNex.Tests.PharmacyInterface
{
    /// <summary>
    /// A pharmacy's custom ZQM segment, parsed by the HL7 parser and read through the data
    /// interface's segment class, as the HL7 providers read it.
    /// </summary>
    public class HL7SegmentTests
    {
        private const string Message =
            "MSH|^~\\&|RX|PHARM|GN|FAC|20240102120000||RDE^O11|MSG1|P|2.5\r" +
            "PID|1||P100||Doe^Jane\r" +
            "ORC|NW|ORD1\r" +
            "RXE|^BID|NDC1^Drug\r" +
            "ZQM|ORD1|RX9|BC123||Y|BP,PULSE|20240105|||||A,B\r";

        private static ZqmSegment ParseZqm(string message)
        {
            // The parser puts the Z segment inside the order group it follows.
            Func<IGroup, IStructure[]> all = null;
            all = g => g.Names.SelectMany(n => g.GetAll(n)).SelectMany(s => s is IGroup ? all((IGroup)s) : new[] { s }).ToArray();
            IMessage msg = new PipeParser().Parse(message);
            return new ZqmSegment(all(msg).OfType<GenericSegment>().Single(s => s.GetStructureName() == "ZQM"));
        }

        [Fact]
        public void ZqmFieldsAndKeywordFallbacks()
        {
            ZqmSegment zqm = ParseZqm(Message);

            Assert.Equal("ORD1", zqm.InternalOrderId);
            Assert.Equal("BC123", zqm.BarCode);
            Assert.True(zqm.SelfAdmin);
            Assert.Equal(new[] { "BP", "PULSE" }, zqm.VitalsToRecord);
            Assert.Equal(new DateTime(2024, 1, 5), zqm.LastPrescribedDate);
            Assert.Equal(new[] { "A", "B" }, zqm.MedicationsPerCardArray);
            // No site flag and no keywords: unknown, not false.
            Assert.Null(zqm.RecordSite);

            // Field 4 empty: the SITE keyword in field 9 decides.
            Assert.True(ParseZqm(Message.Replace("20240105|||||", "20240105||SITE CONTROLLED|||")).RecordSite);
        }
        /// <summary>
        /// A reorder's RXE gives its form as the dosage form and its strength (which holds its unit, as imported) as
        /// the strength, with no form as the strength's unit.
        /// </summary>
        [Fact]
        public void ReorderRxeKeepsTheFormOutOfTheStrengthUnits()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<Reorder/>");
            var reorder = new ReorderData(doc.DocumentElement) { NDC = "NDC1", TreatmentTitle = "Aspirin", DrugForm = "TAB", DrugStrength = "81mg" };

            string[] fields = RxeSegment.Get(reorder).ToHl7String().Split('|');
            Assert.Equal(new[] { "TAB", "81mg", "" }, new[] { fields[6], fields[25], fields[26] });
        }
    }
}
