/*
 * Tests an HL7 provider plug-in that polls a local message broker's mailbox for order messages and
 * sends order changes to that broker. Each test starts a MessageBroker, registers a facility
 * mailbox, and posts messages to it or reads what it received. It then loads the provider with the
 * broker's URL and an active facility ID matching that mailbox. A mailbox check is one
 * StartMonitor/StopMonitor pair. The check runs while the process-wide certificate callback
 * accepts only the broker's certificate, and the callback is restored afterwards.
 * HL7TestHost.Capture gathers the patient commands the provider raises, so it must be attached
 * before the check.
 */
using System;
using System.Collections.Generic;
using System.Net;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;
using RalvotiaServer;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The Ralvotia provider (017), loaded as a plug-in and started as the interface service starts
    /// it, fetches an order message from the pharmacy's message broker (the stand-in on this
    /// machine, at the address of its WebServiceUrl setting).
    /// </summary>
    public class RalvotiaTests
    {
        /// <summary>
        /// Posts a version 2.5 order and checks the mailbox, then posts a 2.4 order to the same
        /// broker and checks again, so one provider instance reads both message versions.
        /// </summary>
        [Fact]
        public void OrderMessageFromMailboxYieldsPatientAndOrder()
        {
            // Disposing the broker ends its mailbox, so every check below must run inside this
            // block.
            using (var broker = new MessageBroker())
            {
                broker.Start();
                // Registers the mailbox that the Post calls fill and that the provider's active
                // facility ID names.
                broker.AddFacility("FAC5", "secret");
                broker.Post("FAC5",
                    "MSH|^~\\&|BROKER|PHARMACY|GALSANEX|FAC5|20240102120000||RDE^O11^RDE_O11|MSG5|P|2.5\r" +
                    "PID|1||6001||White^Rose||19310101|F\r" +
                    "PV1|1|I|^31^B\r" +
                    "ORC|NW|PL5|RO5501|||||||||||20240102080000\r" +
                    "TQ1|1|1|QD|0700|||20240102080000||R||Take one capsule every morning\r" +
                    "RXE|^QD|NDC31^Omeprazole 20mg|1|||CAP|||||||||RX3101\r");

                // The URL and facility list must be set before StartMonitor, because the first
                // check uses them at once.
                var provider = ProviderTestHost.Load<IEventMonitorDataProvider>("GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia", "RalvotiaEventDataProvider");
                provider.Config.SetValue("WebServiceUrl", broker.Url);
                provider.ActiveFacilityIDs = new[] { "GALSANEX|FAC5|secret" };
                // The returned list fills as the provider raises patient commands, and the
                // assertions read it after StopMonitor returns, so it has to be attached before
                // the check.
                var commands = HL7TestHost.Capture(provider);

                // The callback is static on ServicePointManager and shared by the whole process,
                // so each finally block puts this saved one back.
                var trusted = ServicePointManager.ServerCertificateValidationCallback;
                // Accepts a server certificate only when its hash equals the broker's certificate
                // hash, whatever the chain or name errors, so the connection to the broker's URL
                // can be made.
                ServicePointManager.ServerCertificateValidationCallback = (s, cert, chain, errors) => cert.GetCertHashString() == broker.Certificate.GetCertHashString();
                try
                {
                    provider.StartMonitor();   // the first mailbox check runs at once
                }
                finally
                {
                    // Stopping in finally keeps a failed check from leaving the monitor running,
                    // which the inactive assertion below depends on.
                    provider.StopMonitor();
                    ServicePointManager.ServerCertificateValidationCallback = trusted;
                }

                Assert.False(provider.IsMonitorActive);   // the upload scheduler starts a monitor only when it reports inactive
                PatientData patient = Assert.Single(commands).Patient;
                Assert.Equal("Rose", patient.FirstName);
                Assert.Equal("White", patient.LastName);
                TreatmentData order = Assert.Single(patient.Treatments);
                Assert.Equal("Omeprazole 20mg", order.Title);
                // RXCode comes from RXE-15, the last filled RXE field.
                Assert.Equal("RX3101", order.RXCode);
                // UniqueId is ORC-3 (RO5501), not ORC-2 (PL5).
                Assert.Equal("RO5501", order.UniqueId);
                // The instructions are the free text in TQ1-11, after the priority R in TQ1-9.
                Assert.Equal("Take one capsule every morning", order.Instructions);
                // TQ1-4 gives the explicit time 0700, which becomes one schedule at hour 7 for the
                // QD repeat.
                Assert.Equal(7, Assert.Single(order.Schedules).TimeOfDay.Hour);

                // An HL7 2.4 order (the provider's 2.4 part) whose ORC gives no order status (ORC-5), as a new order comes.
                broker.Post("FAC5",
                    "MSH|^~\\&|BROKER|PHARMACY|GALSANEX|FAC5|20240102120000||RDE^O01|MSG6|P|2.4\r" +
                    "PID|1||6002^^^^PI||Green^Ivy||19320202|F\r" +
                    "PV1|1|I|^32^A\r" +
                    "ORC|NW|PL6|RO6601||||1^QD^^20240105^20250106||||||||20240104\r" +
                    "RXE|1^QD&0800^^20240105^20250106|NDC32^Lisinopril 10mg|1||TAB|TAB|^Take one tablet daily^^^Lisinopril 10mg tablet||||||||RX3201\r");
                // Without clearing, the list would still hold the first message's command, and the
                // Single assertions below would fail.
                commands.Clear();
                // Installed again because the finally block above restored the saved callback.
                ServicePointManager.ServerCertificateValidationCallback = (s, cert, chain, errors) => cert.GetCertHashString() == broker.Certificate.GetCertHashString();
                try
                {
                    provider.StartMonitor();
                }
                finally
                {
                    provider.StopMonitor();
                    ServicePointManager.ServerCertificateValidationCallback = trusted;
                }

                patient = Assert.Single(commands).Patient;
                Assert.Equal("Green", patient.LastName);
                order = Assert.Single(patient.Treatments);
                Assert.Equal("RX3201", order.RXCode);
                // This message has no TQ1 segment, so the instructions are the second component of
                // RXE-7.
                Assert.Equal("Take one tablet daily", order.Instructions);
                // Hour 8 comes from the 0800 subcomponent in RXE-1's timing, the only time of day
                // this message gives.
                Assert.Equal(8, Assert.Single(order.Schedules).TimeOfDay.Hour);
            }
        }

        [Fact]
        public void EveryShiftOrderWithoutZpiSegmentIsImported()
        {
            // QS frequency with no ZPI segment; the test only requires that one patient command
            // with one order comes through with its RX code.
            TreatmentData order = Assert.Single(Assert.Single(FetchFromMailbox(
                "MSH|^~\\&|BROKER|PHARMACY|GALSANEX|FAC5|20240102120000||RDE^O11^RDE_O11|MSG7|P|2.5\r" +
                "PID|1||6003||Brown^Lily||19330303|F\r" +
                "PV1|1|I|^33^A\r" +
                "ORC|NW|PL7|RO7701|||||||||||20240102080000\r" +
                "TQ1|1|1|QS|0700|||20240102080000||R||Check blood sugar each shift\r" +
                "RXE|^QS|NDC33^Glucose test|1|||EA|||||||||RX3301\r")).Patient.Treatments);
            Assert.Equal("RX3301", order.RXCode);
        }

        [Fact]
        public void DiscontinueWithFutureTimingEndEndsTheOrderToday()
        {
            // ORC-1 is DC, a discontinuation, while TQ1-8 carries an end far in the future.
            TreatmentData order = Assert.Single(Assert.Single(FetchFromMailbox(
                "MSH|^~\\&|BROKER|PHARMACY|GALSANEX|FAC5|20240102120000||RDE^O11^RDE_O11|MSG8|P|2.5\r" +
                "PID|1||6004||Gray^Iris||19340404|F\r" +
                "PV1|1|I|^34^A\r" +
                "ORC|DC|PL8|RO8801|||||||||||20240102080000\r" +
                "TQ1|1|1|QD|0800|||20240102080000|20991231000000|R||Take one tablet daily\r" +
                "RXE|^QD|NDC34^Metformin 500mg|1|||TAB|||||||||RX3401\r")).Patient.Treatments);
            // The discontinuation overrides the timing end, so EndDate is today at midnight rather
            // than the TQ1-8 value.
            Assert.Equal(DateTime.Today, order.EndDate);
        }

        [Fact]
        public void OrderChangeIsSentBeforeTheMonitorStarts()
        {
            // No message is posted: this broker only records what the provider sends to it.
            using (var broker = new MessageBroker())
            {
                broker.Start();
                broker.AddFacility("FAC5", "secret");
                // The same loaded object acts as the upload provider here and as the event monitor
                // in the last assertion; its monitor is never started in this test.
                var provider = (IUploadDataProvider)Load(broker);
                var command = new InsertOrderChangeCommand();
                OrderChangeData change = command.CreateOrder();
                change.ChangeType = UploadMethods.NewManual;
                // Matches the active facility ID that Load configures.
                change.FacilityId = "GALSANEX|FAC5|secret";
                change.PatientGUID = Guid.NewGuid().ToString();
                change.Title = "Lisinopril 10mg";
                command.AddOrder(change);

                var trusted = ServicePointManager.ServerCertificateValidationCallback;
                ServicePointManager.ServerCertificateValidationCallback = (s, cert, chain, errors) => cert.GetCertHashString() == broker.Certificate.GetCertHashString();
                CommandResult result;
                try
                {
                    // InsertOrderChange takes the command as XML and returns a result string,
                    // which CommandResult parses; the send happens inside this call, so the
                    // callback must be in place.
                    result = new CommandResult(provider.InsertOrderChange(command.ToXMLString()));
                }
                finally
                {
                    ServicePointManager.ServerCertificateValidationCallback = trusted;
                }

                Assert.Equal(StatusCodeEnum.Success, result.Status);
                // Exactly one message reached the broker, and it is an OMP^O09.
                Assert.Contains("|OMP^O09|", Assert.Single(broker.Received));
                Assert.DoesNotContain("$(", broker.Received[0]);   // every placeholder is filled
                // The portal it made is not started, so the scheduler can still start the monitor.
                Assert.False(((IEventMonitorDataProvider)provider).IsMonitorActive);
            }
        }

        /// <summary>
        /// Gives the provider the broker's URL as WebServiceUrl and the one active facility that is
        /// registered on the broker.
        /// </summary>
        private static IEventMonitorDataProvider Load(MessageBroker broker)
        {
            var provider = ProviderTestHost.Load<IEventMonitorDataProvider>("GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia", "RalvotiaEventDataProvider");
            provider.Config.SetValue("WebServiceUrl", broker.Url);
            provider.ActiveFacilityIDs = new[] { "GALSANEX|FAC5|secret" };
            return provider;
        }

        /// <summary>Starts the monitor (its first mailbox check runs at once) and stops it, trusting the broker's certificate meanwhile.</summary>
        private static void CheckMailbox(MessageBroker broker, IEventMonitorDataProvider provider)
        {
            var trusted = ServicePointManager.ServerCertificateValidationCallback;
            ServicePointManager.ServerCertificateValidationCallback = (s, cert, chain, errors) => cert.GetCertHashString() == broker.Certificate.GetCertHashString();
            try
            {
                provider.StartMonitor();
            }
            finally
            {
                provider.StopMonitor();
                ServicePointManager.ServerCertificateValidationCallback = trusted;
            }
        }

        /// <summary>The patient commands that one mailbox check raises from the given message.</summary>
        private static List<UpdatePatientCommand> FetchFromMailbox(string message)
        {
            // The broker is disposed on return, but the commands were captured during the check,
            // so the list stays usable.
            using (var broker = new MessageBroker())
            {
                broker.Start();
                broker.AddFacility("FAC5", "secret");
                broker.Post("FAC5", message);
                var provider = Load(broker);
                // Attached before the check, or the commands it raises would be missed.
                var commands = HL7TestHost.Capture(provider);
                CheckMailbox(broker, provider);
                return commands;
            }
        }
    }
}
