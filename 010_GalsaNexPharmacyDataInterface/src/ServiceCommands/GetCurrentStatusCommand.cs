/*
 * Asks the service for its current state. The command carries no payload. The reply holds the
 * status text, an upload flag, the last and next update times, provider and interface versions,
 * and the log file directory as properties. An unset field reads as its default, such as Waiting
 * for the status text.
 */
using System;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface.ServiceCommands
{
    public class GetCurrentStatusCommand : CommandBase
    {
        public GetCurrentStatusCommand(string destUri) : base("GetCurrentStatus", destUri, null) { }
        public GetCurrentStatusCommand(System.Xml.XmlNode node) : base(node) { }
    }
    public class GetCurrentStatusReply : CommandReplyBase
    {
        public GetCurrentStatusReply(System.Xml.XmlNode node) : base(node) { }
		public GetCurrentStatusReply() : base("<GetCurrentStatus />") { }

        public string StatusText
        {
            get { return GetPropertyString("Status", "Waiting"); }
            set { SetProperty("Status", value); }
        }
        /// <summary>
        /// Stored under the key CurrentlyUpdating, so sender and receiver must both go through this
        /// property for the flag to match.
        /// </summary>
        public bool CurrentlyUploading
        {
            get { return GetPropertyBool("CurrentlyUpdating", false); }
            set { SetPropertyBool("CurrentlyUpdating", value); }
        }
        /// <summary>
        /// The three time properties read as the same fixed early date when unset, so a caller can
        /// compare against it to tell an unset time.
        /// </summary>
        public DateTime LastUpdateStart
        {
            get { return GetPropertyDateTime("LastUpdateStart", new DateTime(1900,1,1)); }
            set { SetPropertyDateTime("LastUpdateStart", value); }
        }
        public DateTime LastUpdateEnd
        {
            get { return GetPropertyDateTime("LastUpdateEnd", new DateTime(1900, 1, 1)); }
            set { SetPropertyDateTime("LastUpdateEnd", value); }
        }
        public string ProviderName
        {
            get { return GetPropertyString("ProviderName", "-Not Specified-"); }
            set { SetProperty("ProviderName", value); }
        }
        public string ProviderVersion
        {
            get { return GetPropertyString("ProviderVersion", "0.0.0.0"); }
            set { SetProperty("ProviderVersion", value); }
        }
        public string InterfaceVersion
        {
            get { return GetPropertyString("InterfaceVersion", "0.0.0.0"); }
            set { SetProperty("InterfaceVersion", value); }
        }
        public DateTime NextUpdateStart
        {
            get { return GetPropertyDateTime("NextUpdateStart", new DateTime(1900, 1, 1)); }
            set { SetPropertyDateTime("NextUpdateStart", value); }
        }
        public string LogFileDirectory
        {
            get { return GetPropertyString("LogFileDirectory", ""); }
            set { SetProperty("LogFileDirectory", value); }
        }
    }
}
