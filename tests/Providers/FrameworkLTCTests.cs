/*
 * A SQLite file is filled with the Framework tables and rows and served as a SQL Server by
 * TdsServer. A FrameworkDirectServer is started with inventory and sig-code data, and the provider
 * is loaded pointed at both. Residents and orders are then read back through GetPatientList and
 * GetTreatments. The provider is loaded a second time with another pharmacy code whose inventory
 * lists one product twice, to check that the products after the duplicate are still read. The
 * server and web service stay open for every call and are disposed before the file is deleted.
 */
using System;
using System.IO;
using System.Linq;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Data;
using SqlServer;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The Framework LTC provider (013), loaded as a plug-in, imports a facility's residents and orders from the
    /// pharmacy's database, with the drug data and sig codes its Framework Direct web service (the stand-in) gives.
    /// The database is a SQL Server, which these machines lack: the SQL Server stand-in serves rows the test writes into a
    /// SQLite file, as the default database of the provider's login (its connection names no database).
    /// </summary>
    public class FrameworkLTCTests
    {
        /// <summary>
        /// Ro and Rxs are created from this one column list, so both tables have the same shape.
        /// The inserts name only the columns they fill, and every other column is NULL.
        /// </summary>
        const string OrderColumns = "FacID VARCHAR, PatID VARCHAR, RoNo INT, RxNo INT, RxBatch VARCHAR, Split INT, LinkRoNo INT, TransType VARCHAR, " +
            "ProfileOnly BIT, RxType VARCHAR, DrugLabelName VARCHAR, DispFor VARCHAR, NDC VARCHAR, OrigDt DATETIME, LastFillDt DATETIME, " +
            "LastModifiedOn DATETIME, CutoffDt DATETIME, SplitStartDate DATETIME, SplitStopDate DATETIME, SIG VARCHAR, TimesPerDay DECIMAL, " +
            "QtyPerDose DECIMAL, AdminTime VARCHAR, AdminType VARCHAR, AdminEveryNum INT, AdminMonthlyDays BLOB, EOD BIT, EODStartNextDay BIT, " +
            "Sun BIT, Mon BIT, Tue BIT, Wed BIT, Thu BIT, Fri BIT, Sat BIT, TreatmentRx BIT, CCID VARCHAR, MCID VARCHAR, PhName VARCHAR, " +
            "Notes VARCHAR, RxLabelText VARCHAR, MOP VARCHAR, ElecAdj BIT, UDRx BIT, PhrNPI VARCHAR";

        [Fact]
        public void DatabaseRowsYieldResidentsAndOrders()
        {
            // The last fill date is three days before today. It is written in the same text form
            // as the fixed date literals.
            string filled = DateTime.Today.AddDays(-3).ToString("yyyy-MM-dd 00:00:00");
            // SQLiteDatabase returns the created file's path; its folder is later given to
            // TdsServer.
            string file = ProviderTestHost.SQLiteDatabase("framework",
                "CREATE TABLE Patients (FacID VARCHAR, PatID VARCHAR, PatFName VARCHAR, PatLName VARCHAR, BirthDate DATETIME, Sex VARCHAR, Room VARCHAR, " +
                "AdmDate DATETIME, DischargeDt DATETIME, Allergy VARCHAR, MedCond VARCHAR, SSN VARCHAR, PatStatus VARCHAR, PsuedoPatient BIT, PhID VARCHAR);" +
                "CREATE TABLE Physicians (PhID VARCHAR, PhLName VARCHAR, PhFName VARCHAR);" +
                "CREATE TABLE Ro (" + OrderColumns + "); CREATE TABLE Rxs (" + OrderColumns + ");" +
                "CREATE TABLE PatLits (FacID VARCHAR, PatID VARCHAR, PLID INT, LitCatCd VARCHAR, Descr VARCHAR, Txt VARCHAR, StartDt DATETIME, EndDt DATETIME, " +
                "TimesPerDay INT, AssocNDC VARCHAR, OnMedSht BIT, onTreatmentRec BIT, OnPhysOrd BIT, TimeVal VARCHAR, AdminType VARCHAR, AdminEveryNum INT, " +
                "AdminMonthlyDays BLOB, Sun BIT, Mon BIT, Tue BIT, Wed BIT, Thu BIT, Fri BIT, Sat BIT);" +
                "CREATE TABLE MedConds (MCID VARCHAR, McName VARCHAR);" +
                "INSERT INTO Patients VALUES ('FAC1', 'P10', 'Jane', 'Doe', '1941-03-02 00:00:00', 'F', '12A', '2023-05-01 00:00:00', NULL, 'Sulfa', 'CHF', '1234', 'A', 0, 'PH1');" +
                "INSERT INTO Patients VALUES ('FAC2', 'P11', 'Other', 'Home', '1940-01-01 00:00:00', 'M', '1', NULL, NULL, NULL, NULL, NULL, 'A', 0, NULL);" +
                "INSERT INTO Physicians VALUES ('PH1', 'Grant', 'Lee');" +
                "INSERT INTO MedConds VALUES ('M1', 'Heart failure');" +
                "INSERT INTO PatLits (FacID, PatID, PLID, Descr, Txt, TimeVal, AdminType) VALUES ('FAC2', 'P11', 1, 'Weekly weight', 'Weigh', '0800', 'D');" +
                string.Concat(new[] { "0800", "2000" }.Select(time =>
                    "INSERT INTO Ro (FacID, PatID, RoNo, RxNo, RxBatch, Split, TransType, RxType, DrugLabelName, NDC, OrigDt, LastFillDt, SIG, " +
                    "QtyPerDose, AdminTime, AdminType, AdminMonthlyDays, MCID) VALUES ('FAC1', 'P10', 55, 9001, '', 1, 'P', 'C', 'Digoxin 0.125mg', '00001', '2024-01-02 00:00:00', '" +
                    filled + "', 'TAB1 BID', 1, '" + time + "', 'D', X'01400000', 'M1');")));  // days 1 and 15: bits 0 and 14
            // DataSource is what the provider gets as DatabaseServer. The user and password below
            // are the login whose default database is this file.
            using (var server = new TdsServer(Path.GetDirectoryName(file)))
            using (var service = new FrameworkDirectServer.FrameworkDirectServer("<Pharmacies><Pharmacy PharmID='PH1'><InventoryProduct><ProdName>Digoxin</ProdName>" +
                "<NDC>00001</NDC><Strength>0.125 mg</Strength><DosageForm>TAB</DosageForm></InventoryProduct></Pharmacy><Pharmacy PharmID='PH2'><InventoryProduct>" +
                "<NDC>00002</NDC></InventoryProduct><InventoryProduct><NDC>00002</NDC></InventoryProduct><InventoryProduct><NDC>00001</NDC><Strength>0.125 mg</Strength>" +
                "</InventoryProduct></Pharmacy><SigCdList><SigCd><SigCd>TAB1</SigCd>" +
                "<Trans>Take 1 tablet</Trans></SigCd><SigCd><SigCd>BID</SigCd><Trans>twice daily</Trans></SigCd></SigCdList></Pharmacies>"))
            {
                // PharmacyCode PH1 selects the first pharmacy in the web service data, where NDC
                // 00001 has strength 0.125 mg. The web service's Url is given as
                // FrameworkDirectUNCPath.
                var provider = ProviderTestHost.Load<IInteractiveDataProvider>("GalsaNex.Pharmacy.DataProvider.FrameworkLTC", "FrameworkDataProvider",
                    "<DataProviderList><Provider Name='GalsaNex.Pharmacy.DataProvider.FrameworkLTC.FrameworkDataProvider'><PharmacyCode>PH1</PharmacyCode>" +
                    "<FrameworkDirectUNCPath>" + service.Url + "</FrameworkDirectUNCPath><DatabaseServer>" + server.DataSource +
                    "</DatabaseServer><DatabaseUser>framework</DatabaseUser><DatabasePassword>secret</DatabasePassword></Provider></DataProviderList>");

                // P11 belongs to FAC2, so GetPatientList for FAC1 must return only P10. The
                // returned XML is parsed into a PatientDataList.
                PatientData patient = Assert.Single(new PatientDataList(XMLUtil.CreateDocumentNode(provider.GetPatientList("FAC1"))));
                Assert.Equal("P10", patient.PatientID);
                Assert.Equal("Doe", patient.LastName);
                Assert.Equal(new DateTime(1941, 3, 2), patient.DOB);
                // Physician comes from the Physicians row PH1 through the patient's PhID, as last
                // name, comma, first name.
                Assert.Equal("Grant, Lee", patient.Physician);

                // Both Ro rows share RoNo 55 and differ only in AdminTime, yet a single order is
                // expected: rows with one order number become one order with a schedule per row.
                TreatmentData order = Assert.Single(new TreatmentDataList(XMLUtil.CreateDocumentNode(provider.GetTreatments("FAC1", "P10"))));
                Assert.Equal("Digoxin 0.125mg", order.Title);
                // RXCode comes from RxNo 9001, and UniqueId joins PatID and RoNo with an
                // underscore (P10_55).
                Assert.Equal("9001", order.RXCode);
                Assert.Equal("P10_55", order.UniqueId);
                // The expected barcode is Jane Doe's initials followed by the RoNo, 55.
                Assert.Equal("JD55", order.BarCode);
                // The SIG TAB1 BID is expanded code by code through the sig list (Take 1 tablet,
                // twice daily), and the expansions are joined with a space.
                Assert.Equal("Take 1 tablet twice daily", order.Instructions);
                // UnitSize is the inventory Strength of the order's NDC 00001 under PH1.
                Assert.Equal("0.125 mg", order.UnitSize);
                // Diagnosis is the McName of MedConds row M1, found through the order's MCID.
                Assert.Equal("Heart failure", order.Diagnosis);
                // Both rows carry the same AdminMonthlyDays value, so each of the two schedules
                // expects days 1 and 15. The times come from AdminTime 0800 and 2000.
                Assert.Equal(new[] { "1,15", "1,15" }, order.Schedules.Select(s => string.Join(",", s.DaysOfMonth)));
                Assert.Equal(new[] { 8, 20 }, order.Schedules.Select(s => s.TimeOfDay.Hour));

                // A literal order without a category, where no vital sign categories are set, is no vital sign.
                Assert.False(Assert.Single(new TreatmentDataList(XMLUtil.CreateDocumentNode(provider.GetTreatments("FAC2", "P11")))).IsVitalSign);

                // A pharmacy whose inventory lists a product twice: the drug data of the products after it are still read.
                provider = ProviderTestHost.Load<IInteractiveDataProvider>("GalsaNex.Pharmacy.DataProvider.FrameworkLTC", "FrameworkDataProvider",
                    "<DataProviderList><Provider Name='GalsaNex.Pharmacy.DataProvider.FrameworkLTC.FrameworkDataProvider'><PharmacyCode>PH2</PharmacyCode>" +
                    "<FrameworkDirectUNCPath>" + service.Url + "</FrameworkDirectUNCPath><DatabaseServer>" + server.DataSource +
                    "</DatabaseServer><DatabaseUser>framework</DatabaseUser><DatabasePassword>secret</DatabasePassword></Provider></DataProviderList>");
                // Under PH2, NDC 00002 is listed twice before 00001. The expected 0.125 mg shows
                // that the 00001 entry after the duplicate is still read.
                Assert.Equal("0.125 mg", Assert.Single(new TreatmentDataList(XMLUtil.CreateDocumentNode(provider.GetTreatments("FAC1", "P10")))).UnitSize);
            }
            // The file is deleted only after the using block has disposed the server and the web
            // service.
            File.Delete(file);
        }
    }
}
