/*
 * Checks the provider against canned SOAP replies and against a live chunked reply. Reply wraps
 * each canned body in a SOAP envelope. Runner writes those replies into a message file, loads the
 * provider with that file configured, and checks the residents and orders it builds. It runs in a
 * second application domain whose configuration sets InterfaceServiceHost. The chunked-reply test
 * needs no message file: it serves one chunked reply from an HttpListener straight to the
 * provider's proxy class.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Data;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The ZENVORIA provider (014), loaded as a plug-in, imports a facility's residents and orders
    /// from the ZENVORIA server's SOAP replies; the replies come from a message file, which the
    /// provider serves to its own proxy on this machine.
    /// </summary>
    public class ZenvoriaTests
    {
        /// <summary>
        /// The envelope sits inside an element named after the method, and its body inside the
        /// method's Response element. For example, Reply("zenvoria_logout", status 0) gives a
        /// zenvoria_logout element wrapping an envelope with a zenvoria_logoutResponse. The
        /// optional patientId attribute gives per-patient replies, as the allergies and profile
        /// replies use it.
        /// </summary>
        static string Reply(string message, string body, string patientId = null)
        {
            return "<" + message + (patientId == null ? "" : " patientId='" + patientId + "'") + ">" +
                "<SOAP-ENV:Envelope xmlns:SOAP-ENV='http://schemas.xmlsoap.org/soap/envelope/' xmlns:hbsws='http://ftp.hbsrx.com/SOAP/HBSWS' " +
                "xmlns:zenvoria='http://ftp.hbsrx.com/SOAP/HBSWS/schema'><SOAP-ENV:Body><hbsws:" + message + "Response>" + body +
                "</hbsws:" + message + "Response></SOAP-ENV:Body></SOAP-ENV:Envelope></" + message + ">";
        }

        /// <summary>
        /// Run as in the interface service, whose InterfaceServiceHost setting binds its listeners (the provider's own
        /// among them) to 127.0.0.1: a domain configured so.
        /// </summary>
        [Fact]
        public void MessageFileYieldsResidentsAndOrders()
        {
            // The setting lives in a throwaway configuration file, because a domain reads its
            // appSettings from the file given at creation.
            string config = Path.Combine(Path.GetTempPath(), "zenvoria-" + Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(config, "<configuration><appSettings><add key='InterfaceServiceHost' value='127.0.0.1' /></appSettings></configuration>");
            // The new domain shares this one's base directory, so it can load the test and
            // provider assemblies.
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            ((Runner)AppDomain.CreateDomain("zenvoria-test", null, setup).CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName)).Run();
            // The temporary configuration is removed once Run has returned.
            File.Delete(config);
        }

        [Fact]
        public void ReplySentInChunksIsRead()
        {
            // The listener takes a free port, so it does not collide with other listeners on the
            // machine.
            int port = ProviderTestHost.FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // The server answers exactly one request; SendChunked makes it send no Content-Length,
            // so the proxy must read the body chunk by chunk.
            Task server = Task.Run(() =>
            {
                HttpListenerContext context = listener.GetContext();
                context.Response.SendChunked = true;
                byte[] reply = Encoding.UTF8.GetBytes(Reply("zenvoria_logout", "<zenvoria:status>0</zenvoria:status>"));
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            });
            var provider = ProviderTestHost.Load<IInteractiveDataProvider>("GalsaNex.Pharmacy.DataProvider.ZENVORIA", "ZENVORIADataProvider");
            // The proxy type is found by reflection and used through dynamic, since the test does
            // not compile against it; 30 is its single constructor argument.
            dynamic proxy = Activator.CreateInstance(provider.GetType().Assembly.GetType("GalsaNex.Pharmacy.DataProvider.ZENVORIA.ZENVORIAProxy"), 30);
            proxy.Url = "http://127.0.0.1:" + port + "/";
            try
            {
                // A status of 0 comes back only if the whole chunked body was read and parsed.
                Assert.Equal(0L, proxy.zenvoria_logout("S1"));
            }
            finally
            {
                // The wait is bounded at ten seconds, so a request that never arrives cannot hang
                // the test; only then is the listener stopped.
                server.Wait(10000);
                listener.Stop();
            }
        }

        /// <summary>
        /// Runner derives from MarshalByRefObject, so the call from the test's domain runs Run
        /// inside the configured domain.
        /// </summary>
        public class Runner : MarshalByRefObject
        {
            public void Run()
            {
                string file = Path.Combine(Path.GetTempPath(), "zenvoria-" + Guid.NewGuid().ToString("N") + ".xml");
                // The file holds one reply per call the import makes: login, logout, patient
                // search, allergies per patient, doctor search, P1's profile and drug search.
                File.WriteAllText(file, "<Messages>" +
                    Reply("zenvoria_login", "<zenvoria:status>0</zenvoria:status><zenvoria:sessionId>S1</zenvoria:sessionId>") +
                    Reply("zenvoria_logout", "<zenvoria:status>0</zenvoria:status>") +
                    Reply("zenvoria_patient_search", "<zenvoria:count>2</zenvoria:count>" +
                        "<zenvoria:patDesc><zenvoria:patId>P1</zenvoria:patId><zenvoria:patFName>Mary</zenvoria:patFName><zenvoria:patLName>Stone</zenvoria:patLName>" +
                        "<zenvoria:patSex>F</zenvoria:patSex><zenvoria:patRoom>104</zenvoria:patRoom><zenvoria:patDoB>19350704</zenvoria:patDoB>" +
                        "<zenvoria:patPrimaryDtrId>D9</zenvoria:patPrimaryDtrId></zenvoria:patDesc>" +
                        "<zenvoria:patDesc><zenvoria:patId>STOCK</zenvoria:patId><zenvoria:patStationId>STK</zenvoria:patStationId><zenvoria:patDoB>0</zenvoria:patDoB></zenvoria:patDesc>") +
                    Reply("zenvoria_get_patient_allergies", "<zenvoria:patAllergyDesc><zenvoria:patAllergy>Penicillin</zenvoria:patAllergy></zenvoria:patAllergyDesc>" +
                        "<zenvoria:patAllergyDesc><zenvoria:patAllergy>Latex</zenvoria:patAllergy></zenvoria:patAllergyDesc>", "P1") +
                    Reply("zenvoria_get_patient_allergies", "", "STOCK") +
                    Reply("zenvoria_doctor_search", "<zenvoria:count>1</zenvoria:count><zenvoria:dtrDesc><zenvoria:dtrId>D9</zenvoria:dtrId>" +
                        "<zenvoria:dtrLName>Wells</zenvoria:dtrLName><zenvoria:dtrFName>Ann</zenvoria:dtrFName></zenvoria:dtrDesc>") +
                    Reply("zenvoria_get_patient_profile", "<zenvoria:rxDesc><zenvoria:rxId>0004512</zenvoria:rxId><zenvoria:rxDrugId>G1</zenvoria:rxDrugId>" +
                        "<zenvoria:rxDrugName>Furosemide 20mg</zenvoria:rxDrugName><zenvoria:rxInstructions>Take 1 tablet every morning</zenvoria:rxInstructions>" +
                        "<zenvoria:rxDateWritten>20240105</zenvoria:rxDateWritten><zenvoria:rxPRN>N</zenvoria:rxPRN><zenvoria:rxHOACode>QD</zenvoria:rxHOACode><zenvoria:rxHOACode2/>" +
                        "<zenvoria:rxHOAArray><zenvoria:rxHOA>0800</zenvoria:rxHOA></zenvoria:rxHOAArray></zenvoria:rxDesc>", "P1") +
                    Reply("zenvoria_drug_search", "<zenvoria:count>1</zenvoria:count><zenvoria:drgDesc><zenvoria:drgId>G1</zenvoria:drgId>" +
                        "<zenvoria:drgStrength>20 mg</zenvoria:drgStrength><zenvoria:drgForm>TAB</zenvoria:drgForm><zenvoria:drgNarcoticCode>0</zenvoria:drgNarcoticCode></zenvoria:drgDesc>") +
                    "</Messages>");
                // The MessageFile element points the provider at the replies above.
                var provider = ProviderTestHost.Load<IInteractiveDataProvider>("GalsaNex.Pharmacy.DataProvider.ZENVORIA", "ZENVORIADataProvider",
                    "<DataProviderList><Provider Name='GalsaNex.Pharmacy.DataProvider.ZENVORIA.ZENVORIADataProvider'><MessageFile>" + file +
                    "</MessageFile></Provider></DataProviderList>");
                try
                {
                    // GetPatientList returns XML, parsed here into a list. Only P1 is expected, so
                    // the STOCK entry (station STK, birth date 0) must be left out.
                    var patients = new PatientDataList(XMLUtil.CreateDocumentNode(provider.GetPatientList("FAC1")));
                    PatientData patient = Assert.Single(patients);
                    Assert.Equal("P1", patient.PatientID);
                    Assert.Equal("Stone", patient.LastName);
                    // The birth date 19350704 is read as year, month and day.
                    Assert.Equal(new DateTime(1935, 7, 4), patient.DOB);
                    // Allergies are joined with a comma and no space, in reply order.
                    Assert.Equal("Penicillin,Latex", patient.Allergies);
                    // The physician comes from the doctor search for P1's primary doctor D9, as
                    // last name, comma, first name.
                    Assert.Equal("Wells, Ann", patient.Physician);

                    var orders = new TreatmentDataList(XMLUtil.CreateDocumentNode(provider.GetTreatments("FAC1", "P1")));
                    TreatmentData order = Assert.Single(orders);
                    Assert.Equal("Furosemide 20mg", order.Title);
                    Assert.Equal("0004512", order.RXCode);
                    // The barcode is the prescription id 0004512 without its leading zeros.
                    Assert.Equal("4512", order.BarCode);
                    // The unit size is the strength of drug G1 from the drug search, matched
                    // through the order's drug id.
                    Assert.Equal("20 mg", order.UnitSize);
                    Assert.Equal(new DateTime(2024, 1, 5), order.StartDate);
                    // The one administration time 0800 becomes a single schedule at hour 8.
                    Assert.Equal(8, Assert.Single(order.Schedules).TimeOfDay.Hour);
                    // The order carries no issue that would keep the import from storing it (the reply names its second schedule, empty).
                    Assert.Equal("", string.Join("; ", order.ValidationIssues.Select(i => i.Text)));
                    // The profile's count is the number of prescriptions it holds.
                    dynamic proxy = Activator.CreateInstance(provider.GetType().Assembly.GetType("GalsaNex.Pharmacy.DataProvider.ZENVORIA.ZENVORIAProxy"), 30);
                    // This address is the provider's own proxy endpoint, which serves the message
                    // file.
                    proxy.Url = "http://127.0.0.1:24567/";
                    GalsaNex.Pharmacy.DataProvider.ZENVORIA.rxDescArrayType profile;
                    // The count is an out parameter, read straight from the proxy call.
                    proxy.zenvoria_get_patient_profile("S1", "P1", 0L, out ulong count, out profile);
                    Assert.Equal(1UL, count);
                }
                finally
                {
                    ((IDataProvider)provider).Reset();
                    File.Delete(file);
                }
            }
        }
    }
}
