using System.Collections.Generic;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Providers;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// Plays the interface service for an HL7 event provider: loads it with its default settings,
    /// hands it a message as its listener does, and keeps the patient commands it raises, answering
    /// each as accepted.
    /// </summary>
    public static class HL7TestHost
    {
        public static IEventMonitorDataProvider Load(string assemblyName, string className)
        {
            return ProviderTestHost.Load<IEventMonitorDataProvider>(assemblyName, className);
        }

        public static List<UpdatePatientCommand> Receive(IEventMonitorDataProvider provider, string message, out string reply)
        {
            var commands = Capture(provider);
            reply = ((BaseHL7EventProvider)provider).HandleRawHL7MessageTest(message);
            return commands;
        }

        /// <summary>The patient commands the provider raises from now on, each answered as accepted.</summary>
        public static List<UpdatePatientCommand> Capture(IEventMonitorDataProvider provider)
        {
            var commands = new List<UpdatePatientCommand>();
            provider.UpdateData += (sender, messageType, xml) =>
            {
                var command = (UpdatePatientCommand)UpdateDataCommand.LoadCommandData(xml);
                commands.Add(command);
                CommandResult result = command.CreateResults();
                result.SetStatus(StatusCodeEnum.Success);
                return result.ToXMLString();
            };
            return commands;
        }
    }
}
