/*
 * Exercises the provider in both directions. Order messages go in through HL7TestHost and must
 * yield one patient, one treatment and an acknowledgement. Reorders and patient changes go out
 * through InsertReorder and InsertPatientChange to an EldetraServer instance that keeps every
 * message it receives. Each sending test writes the service URL and credentials into the
 * provider's Config first. It also sets a certificate check only around the call and then clears
 * the process-wide callback. The last tests save the settings panel's checkboxes and reload them,
 * and read a lower-case weekly code.
 */
using System;
using System.Net;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The Eldetra HL7 2.5 provider (028), loaded as a plug-in: it reads a pharmacy order message, and
    /// it sends a reorder to the pharmacy's HL7 web service (the stand-in on 127.0.0.1).
    /// </summary>
    public class EldetraTests
    {
        [Fact]
        public void OrderMessageWithCustomSigYieldsPatientAndStandingOrder()
        {
            var provider = HL7TestHost.Load("GalsaNex.Pharmacy.DataProvider.Eldetra", "EldetraDataProvider");
            // After RXE the message carries a custom ZAS segment. The standing-order, MAR and
            // med-pass flags asserted below are checked against this whole message, so changing
            // how ZAS or TQ1 is read means revisiting those expectations.
            string message =
                "MSH|^~\\&|ELDETRA|PHARM|GalsaNex|FAC5|20240102120000||RDE^O11^RDE_O11|MSG5|P|2.5\r" +
                "PID|1||P500||Kim^Sue||19390909|F\r" +
                "PV1|1|I|ST5^21\r" +
                "ORC|NW||F500|||||||||||20240102080000\r" +
                "TQ1|1|1|QD|1000|||20240102080000||R||Check pain level\r" +
                "RXE||^Pain assessment|1||EA||||||||||5001.02\r" +
                "ZAS|PAINCHK|Pain check|Y|N\r";

            var commands = HL7TestHost.Receive(provider, message, out string reply);

            // This provider's reply must carry the acknowledgement code CA, commit accept, for
            // control ID MSG5, where the other HL7 provider's test expects AA.
            Assert.Contains("MSA|CA|MSG5", reply);
            PatientData patient = Assert.Single(commands).Patient;
            Assert.Equal("Kim", patient.LastName);
            Assert.Equal("Sue", patient.FirstName);
            TreatmentData order = Assert.Single(patient.Treatments);
            Assert.Equal("Pain assessment", order.Title);
            // The RX code and the bar code must both come from the RXE segment's last field, and
            // the match pattern must be one or more digits.
            Assert.Equal("5001.02", order.RXCode);
            Assert.Equal("5001.02", order.BarCode);
            Assert.Equal("[0-9]+", order.RXMatchRegEx);
            Assert.True(order.IsStandingOrder);
            Assert.True(order.PrintOnMAR);
            Assert.False(order.ShowInMedPass);
        }

        [Fact]
        public void ReorderIsSentToThePharmacyServiceAndAcknowledged()
        {
            // The server is built with the username and password it accepts, and it is disposed
            // when the using block ends.
            using (var pharmacy = new EldetraServer.EldetraServer("home1", "secret"))
            {
                var provider = ProviderTestHost.Load<IUploadDataProvider>("GalsaNex.Pharmacy.DataProvider.Eldetra", "EldetraDataProvider");
                provider.Config.SetValue("WebServiceUrl", pharmacy.Url);
                provider.Config.SetValue("WebServiceUsername", "home1");
                provider.Config.SetValue("WebServicePassword", "secret");
                var command = new InsertReorderCommand();
                ReorderData reorder = command.AddReorder();
                reorder.FacilityId = "FAC5";
                reorder.PatientGUID = Guid.NewGuid().ToString();
                reorder.PatientLastName = "Kim";
                reorder.PatientFirstName = "Sue";
                reorder.TreatmentTitle = "Furosemide 20mg";
                reorder.RXCode = "5001.02";
                reorder.TreatmentUniqueId = "F500";
                reorder.TreatmentInstructions = "Take one tablet daily";
                reorder.TreatmentStartDate = new DateTime(2024, 1, 2);
                reorder.Requestor = "Amy Nurse";

                // ServicePointManager's callback is static, so it is cleared in the finally block.
                // Otherwise later tests in the process would inherit a check that accepts only
                // this server's certificate hash.
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => certificate.GetCertHashString() == pharmacy.Certificate.Thumbprint;
                CommandResult result;
                try
                {
                    result = new CommandResult(provider.InsertReorder(command.ToXMLString()));
                }
                finally
                {
                    ServicePointManager.ServerCertificateValidationCallback = null;
                }

                Assert.Equal(StatusCodeEnum.Success, result.Status);
                // Exactly one message must reach the server for a single reorder.
                string sent = Assert.Single(pharmacy.Messages);
                Assert.Contains("|OMP^O09|", sent);
                // The sent text must hold the order control code RF, the RX code, and the
                // treatment's unique ID joined to the RX code by a caret.
                Assert.Contains("ORC|RF|5001.02|F500^5001.02|", sent);
                // The server's AA acknowledgement must be passed back in the result's
                // ResponseMessage.
                Assert.Contains("MSA|AA|", result.ResponseMessage);
            }
        }

        [Fact]
        public void EachReorderOfABatchIsSentWithItsOwnDrug()
        {
            using (var pharmacy = new EldetraServer.EldetraServer("home1", "secret"))
            {
                var provider = ProviderTestHost.Load<IUploadDataProvider>("GalsaNex.Pharmacy.DataProvider.Eldetra", "EldetraDataProvider");
                provider.Config.SetValue("WebServiceUrl", pharmacy.Url);
                provider.Config.SetValue("WebServiceUsername", "home1");
                provider.Config.SetValue("WebServicePassword", "secret");
                var command = new InsertReorderCommand();
                // Both reorders share RX code "5001" and differ only in title, and neither sets a
                // TreatmentUniqueId. The test therefore shows whether each message takes its own
                // drug rather than reusing the first one's.
                foreach (string title in new[] { "Furosemide 20mg", "Metoprolol 25mg" })
                {
                    ReorderData reorder = command.AddReorder();
                    reorder.FacilityId = "FAC5";
                    reorder.PatientGUID = Guid.NewGuid().ToString();
                    reorder.PatientLastName = "Kim";
                    reorder.PatientFirstName = "Sue";
                    reorder.TreatmentTitle = title;
                    reorder.RXCode = "5001";
                    reorder.TreatmentInstructions = "Take one tablet daily";
                }

                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => certificate.GetCertHashString() == pharmacy.Certificate.Thumbprint;
                try
                {
                    provider.InsertReorder(command.ToXMLString());
                }
                finally
                {
                    ServicePointManager.ServerCertificateValidationCallback = null;
                }

                // Each reorder of the batch must go as a separate message.
                Assert.Equal(2, pharmacy.Messages.Count);
                // The split on both CR and LF finds the RXE segment whatever line break separates
                // it. The second message must name the second title.
                Assert.Contains("Metoprolol 25mg", Array.Find(pharmacy.Messages[1].Split('\r', '\n'), line => line.StartsWith("RXE|")));
            }
        }

        [Fact]
        public void PatientChangeThePharmacyRejectsIsNotReportedAsSuccess()
        {
            using (var pharmacy = new EldetraServer.EldetraServer("home1", "secret"))
            {
                var provider = ProviderTestHost.Load<IUploadDataProvider>("GalsaNex.Pharmacy.DataProvider.Eldetra", "EldetraDataProvider");
                provider.Config.SetValue("WebServiceUrl", pharmacy.Url);
                provider.Config.SetValue("WebServiceUsername", "home1");
                // The password "other" differs from the server's "secret", so the server rejects
                // the change.
                provider.Config.SetValue("WebServicePassword", "other");
                var command = new InsertPatientChangeCommand();
                PatientChangeData patient = command.CreatePatient();
                patient.ChangeType = UploadMethods.Admit;
                patient.FacilityId = "FAC5";
                patient.PatientGUID = Guid.NewGuid().ToString();
                patient.LastName = "Kim";
                patient.FirstName = "Sue";
                patient.Room = "21";
                command.AddPatient(patient);

                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => certificate.GetCertHashString() == pharmacy.Certificate.Thumbprint;
                CommandResult result;
                try
                {
                    result = new CommandResult(provider.InsertPatientChange(command.ToXMLString()));
                }
                finally
                {
                    ServicePointManager.ServerCertificateValidationCallback = null;
                }

                // The message must still reach the server once, and the rejection must turn into a
                // non-Success status rather than being reported as sent.
                Assert.Single(pharmacy.Messages);
                Assert.NotEqual(StatusCodeEnum.Success, result.Status);
            }
        }

        /// <summary>
        /// The settings panel's room number options (floor, bed), ticked and saved as 038 saves them, show ticked when
        /// the saved settings are opened again.
        /// </summary>
        [Fact]
        public void RoomNumberOptionsAreSavedAndShownAgain()
        {
            var provider = ProviderTestHost.Load<IDataProvider>("GalsaNex.Pharmacy.DataProvider.Eldetra", "EldetraDataProvider");
            // The panel is placed in a form so that ValidateChildren can validate its controls.
            // The test relies on that validation to write the ticked boxes into provider.Config.
            using (var dialog = new System.Windows.Forms.Form())
            {
                dialog.Controls.Add(provider.ConfigurationPanel);
                // ScreenHost.Field looks up each checkbox on the panel by its field name.
                Controls.ScreenHost.Field<System.Windows.Forms.CheckBox>(provider.ConfigurationPanel, "chkIncludeFloor").Checked = true;
                Controls.ScreenHost.Field<System.Windows.Forms.CheckBox>(provider.ConfigurationPanel, "chkIncludeBed").Checked = true;
                dialog.ValidateChildren();
            }
            // A second provider is loaded with the first one's saved Config XML, so the checkboxes
            // can only be ticked if the settings were stored and read back.
            var reopened = ProviderTestHost.Load<IDataProvider>("GalsaNex.Pharmacy.DataProvider.Eldetra", "EldetraDataProvider", provider.Config.ToXmlString());
            Assert.True(Controls.ScreenHost.Field<System.Windows.Forms.CheckBox>(reopened.ConfigurationPanel, "chkIncludeFloor").Checked);
            Assert.True(Controls.ScreenHost.Field<System.Windows.Forms.CheckBox>(reopened.ConfigurationPanel, "chkIncludeBed").Checked);
        }

        [Fact]
        public void WeeklyCodeInLowerCaseYieldsItsWeekdays()
        {
            var provider = HL7TestHost.Load("GalsaNex.Pharmacy.DataProvider.Eldetra", "EldetraDataProvider");
            string message =
                "MSH|^~\\&|ELDETRA|PHARM|GalsaNex|FAC5|20240102120000||RDE^O11^RDE_O11|MSG6|P|2.5\r" +
                "PID|1||P500||Kim^Sue||19390909|F\r" +
                "PV1|1|I|ST5^21\r" +
                "ORC|NW||F501|||||||||||20240102080000\r" +
                "TQ1|1|1|q1j135|0800|||20240102080000||R\r" +
                "RXE||^Furosemide 20mg|1||EA||||||||||5001.03\r";

            var commands = HL7TestHost.Receive(provider, message, out string reply);

            Assert.Contains("MSA|CA|MSG6", reply);
            // The nested Assert.Single calls require exactly one command, one treatment and one
            // schedule.
            ScheduleData schedule = Assert.Single(Assert.Single(Assert.Single(commands).Patient.Treatments).Schedules);
            Assert.Equal(new[] { true, false, true, false, true }, new[] { schedule.Monday, schedule.Tuesday, schedule.Wednesday, schedule.Thursday, schedule.Friday });
        }
    }
}
