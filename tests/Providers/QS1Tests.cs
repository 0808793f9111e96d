/*
 * Writes a QS1 RX export and an HOA code file into a fresh temp folder and points the QS1
 * provider's settings at both. It then reads the group's patient list and one resident's
 * treatments back as XML and checks the parsed fields. The HOA file turns each prescription's HOA
 * code into its times of day.
 */
using System;
using System.IO;
using System.Linq;
using GalsaNex.Pharmacy.DataInterface;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The QS1 provider (030), loaded as a plug-in, reads a QS1 RX export and its HOA code file: the facility's resident,
    /// and the resident's prescription with its stop date and the schedule its HOA code gives.
    /// </summary>
    public class QS1Tests
    {
        /// <summary>
        /// These are the RX export's column names. Each data row below has the same 25
        /// comma-separated values in this order.
        /// </summary>
        private const string RXHeader = "PT-Patient Group,PT-Patient Code,DR-Fax Phone,PD-Patient First Nme,PD-Patient Last Name,PD-Patient Birthdate," +
            "PD-Patient Sex,AL-Allergy Cd Desc 1,DR-Main Phone,PT-Patient Room,DR-Doctor Name,RX-Rx Number,RX-MNed To Rx#,RX-Rx# Original Date," +
            "RX-Rx Stop Date,DG-Drug Name,DG-Drug Unit,RX-HOA Code,DG-Drug Strength,DG-Brand Drug Name,DG-Drug Class,RX-Last Date Updated," +
            "RX-Last Time Updated,SG-Sig Line 1,SG-Sig Qty / Dose";

        [Fact]
        public void ExportYieldsResidentAndScheduledPrescription()
        {
            string folder = Path.Combine(Path.GetTempPath(), "qs1-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string rxFile = Path.Combine(folder, "rx.csv"), hoaFile = Path.Combine(folder, "hoa.csv");
            // Two prescriptions for P1 in group GRP, one with a stop date and one left blank. The
            // third row belongs to group OTHER, which the GRP lookups must leave out.
            File.WriteAllText(rxFile, RXHeader + "\r\n" +
                "GRP,P1,,Ruth,Hale,1938-04-02,F,Penicillin,555-0100,12A,Grey Tom,5001,0,2024-01-01,2030-06-30,Metoprolol,TAB,BID,25MG,Lopressor,2C ,2024-01-02,10:00,Take one tablet,1\r\n" +
                "GRP,P1,,Ruth,Hale,1938-04-02,F,Penicillin,555-0100,12A,Grey Tom,5003,0,2024-01-01,,Furosemide,TAB,BID,20MG,Lasix,,2024-01-02,10:00,Take one tablet,1\r\n" +
                "OTHER,P9,,Al,Ng,1940-01-01,M,,555-0100,3,Grey Tom,5002,0,2024-01-01,,Aspirin,TAB,BID,81MG,,,2024-01-02,10:00,Take one,1\r\n");
            // The HOA row holds the group, the code, twelve time columns (only the first two
            // filled) and skip days 0, so BID in GRP means 08:00 and 20:00.
            File.WriteAllText(hoaFile, "HO-HOA Group,HO-HOA Code," + string.Join(",", Enumerable.Range(1, 12).Select(n => "HO-Time " + n)) + ",HO-Skip Days\r\n" +
                "GRP,BID,0800,2000,,,,,,,,,,,0\r\n");
            var provider = ProviderTestHost.Load<IInteractiveDataProvider>("GalsaNex.Pharmacy.DataProvider.QS1", "QS1DataProvider",
                "<DataProviderList><Provider Name='GalsaNex.Pharmacy.DataProvider.QS1.QS1DataProvider'><HOAFileName>" + hoaFile +
                "</HOAFileName><RXFileName>" + rxFile + "</RXFileName></Provider></DataProviderList>");

            PatientData patient = Assert.Single(new PatientDataList(XMLUtil.CreateDocumentNode(provider.GetPatientList("GRP"))));
            // Treatments come back in file order: orders[0] is Rx 5001 and orders[1] is Rx 5003.
            TreatmentData[] orders = new TreatmentDataList(XMLUtil.CreateDocumentNode(provider.GetTreatments("GRP", "P1"))).Cast<TreatmentData>().ToArray();
            TreatmentData order = orders[0];

            Assert.Equal(new[] { "P1", "Ruth", "Hale", "Penicillin" }, new[] { patient.PatientID, patient.FirstName, patient.LastName, patient.Allergies });
            Assert.Equal(new[] { "5001", "Metoprolol", "Take one tablet" }, new[] { order.RXCode, order.Title, order.Instructions });
            // The stop date 2030-06-30 becomes the end date at midnight.
            Assert.Equal(new DateTime(2030, 6, 30), order.EndDate);
            // Its drug class, padded with a space, is a controlled one.
            Assert.Equal(true, order.IsControlled);
            // The two HOA times of BID give two schedules, in column order.
            Assert.Equal(new[] { "08:00", "20:00" }, order.Schedules.Select(s => s.TimeOfDay.ToString("HH:mm")).ToArray());
            Assert.True(order.Schedules.All(s => s.Daily));
            // A prescription with no stop date is not ended: it runs on past today.
            Assert.Equal("5003", orders[1].RXCode);
            Assert.True(orders[1].EndDate > DateTime.Today, "Ends " + orders[1].EndDate);
        }
    }
}
