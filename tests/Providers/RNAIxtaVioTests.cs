/*
 * Builds a SQLite database with the four tables the provider queries and registers it as an ODBC
 * data source through a private odbc.ini. It then loads the provider with that data source and
 * file as its settings. Finally it reads one facility's patient list and one resident's treatments
 * as XML and checks how codes, dates and pass times in the rows come out.
 */
using System;
using System.IO;
using System.Linq;
using GalsaNex.Pharmacy.DataInterface;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The RNA IxtaVio provider (032), loaded as a plug-in, reads the pharmacy system's database over ODBC: the data
    /// source its DSN setting names is a SQLite file (Debian's SQLite ODBC driver), filled here with a resident, the
    /// allergy codes and an order; it yields the resident with the allergy's description and the order with its schedule.
    /// </summary>
    public class RNAIxtaVioTests
    {
        [Fact]
        public void DatabaseRowsYieldResidentAndOrder()
        {
            // Only FAC1's P1 has an order. P9 belongs to facility OTHER and is there to be left
            // out. P1's allergy codes sit in two different columns, PCN and LTX.
            string database = ProviderTestHost.SQLiteDatabase("rna",
                "CREATE TABLE patients (patient_id VARCHAR(10), facility_code VARCHAR(10), patient_first_name VARCHAR(30), patient_last_name VARCHAR(30), " +
                "patient_mi VARCHAR(1), patient_birthdate VARCHAR(10), patient_sex VARCHAR(1), patient_alergies_1 VARCHAR(5), patient_alergies_2 VARCHAR(5), " +
                "patient_alergies_v VARCHAR(5), allergy1 VARCHAR(5), allergy2 VARCHAR(5), allergy3 VARCHAR(5), allergy4 VARCHAR(5), allergy5 VARCHAR(5), allergy6 VARCHAR(5));" +
                "CREATE TABLE reference_codes (code_reference VARCHAR(3), code VARCHAR(5), description VARCHAR(40));" +
                "CREATE TABLE products (product_cd VARCHAR(10), generic_name VARCHAR(40), brand_name VARCHAR(40), strength VARCHAR(10), dosage_form VARCHAR(5));" +
                "CREATE TABLE orders (order_no VARCHAR(10), order_no_orig VARCHAR(10), order_no_from VARCHAR(10), order_cd VARCHAR(10), patient_id VARCHAR(10), " +
                "PrnStatus INT, order_date_orig VARCHAR(10), begin_date VARCHAR(10), end_date VARCHAR(10), daily_dose VARCHAR(5), sig VARCHAR(80), " +
                "fill_date_1 VARCHAR(10), fill_date_2 VARCHAR(10), fill_date_3 VARCHAR(10), fill_date_4 VARCHAR(10), fill_date_5 VARCHAR(10), fill_date_6 VARCHAR(10), " +
                "pass_time_1 VARCHAR(8), pass_time_2 VARCHAR(8), pass_time_3 VARCHAR(8), pass_time_4 VARCHAR(8), " +
                "unit_dose_1 VARCHAR(5), unit_dose_2 VARCHAR(5), unit_dose_3 VARCHAR(5), unit_dose_4 VARCHAR(5));" +
                "INSERT INTO patients VALUES ('P1', 'FAC1', 'Ruth', 'Hale', '', '1938-04-02', 'F', 'PCN', NULL, NULL, 'LTX', NULL, NULL, NULL, NULL, NULL);" +
                "INSERT INTO patients VALUES ('P9', 'OTHER', 'Al', 'Ng', '', '1940-01-01', 'M', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL);" +
                "INSERT INTO reference_codes VALUES ('DAM', 'PCN', 'Penicillin'), ('DAM', 'LTX', 'Latex'), ('DOS', 'TAB', 'Tablet');" +
                "INSERT INTO products VALUES ('MET25', 'Metoprolol', 'Lopressor', '25MG', 'TAB');" +
                "INSERT INTO orders VALUES ('5001', '4001', NULL, 'MET25', 'P1', 0, '2024-01-01', '2024-01-01', '2030-06-30', '2', 'Take one tablet', " +
                "'2024-02-01', '2024-03-01', NULL, NULL, NULL, NULL, '08:00', '8PM', NULL, NULL, '1', 'H', NULL, NULL);");
            // Defines a DSN named RNATEST using the SQLite3 driver. The database path itself
            // reaches the provider as its DatabaseName setting.
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(database), "odbc.ini"), "[RNATEST]\nDriver=SQLite3\n");
            // The unixODBC driver manager reads ODBCINI to find the DSN file. The variable is
            // process-wide and stays set after this test.
            Environment.SetEnvironmentVariable("ODBCINI", Path.Combine(Path.GetDirectoryName(database), "odbc.ini"));
            var provider = ProviderTestHost.Load<IInteractiveDataProvider>("GalsaNex.Pharmacy.DataProvider.RNA.IxtaVio", "RNA_IxtaVioDataProvider",
                "<DataProviderList><Provider Name='GalsaNex.Pharmacy.DataProvider.RNA.IxtaVio.RNA_IxtaVioDataProvider'><DatabaseServer>RNATEST</DatabaseServer>" +
                "<DatabaseName>" + database + "</DatabaseName></Provider></DataProviderList>");

            PatientData patient = Assert.Single(new PatientDataList(XMLUtil.CreateDocumentNode(provider.GetPatientList("FAC1"))));
            TreatmentData order = Assert.Single(new TreatmentDataList(XMLUtil.CreateDocumentNode(provider.GetTreatments("FAC1", "P1"))));

            // The codes PCN and LTX come back as their descriptions from reference_codes, joined
            // with CRLF.
            Assert.Equal(new[] { "P1", "Ruth", "Hale", "Penicillin\r\nLatex" }, new[] { patient.PatientID, patient.FirstName, patient.LastName, patient.Allergies });
            // UniqueId is the original order number (order_no_orig) and RXCode is order_no. The
            // title and brand come from the product row MET25.
            Assert.Equal(new[] { "4001", "5001", "Metoprolol", "Lopressor" }, new[] { order.UniqueId, order.RXCode, order.Title, order.BrandNameEquivalent });
            Assert.Equal(new DateTime(2030, 6, 30), order.EndDate);
            // Of the six fill dates, only the first two are set. The later one, 2024-03-01, is
            // expected as the last fill date.
            Assert.Equal(new DateTime(2024, 3, 1), order.LastFillDate);
            // Pass times and unit doses pair by index: '08:00' with '1', and '8PM' with 'H'. They
            // come out as 08:00 with dose 1 and 20:00 with dose 0.5.
            Assert.Equal(new[] { "08:00 1", "20:00 0.5" }, order.Schedules.Select(s => s.TimeOfDay.ToString("HH:mm") + " " + s.Dosage).ToArray());
        }
    }
}
