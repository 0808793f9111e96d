/*
 * Sends a new upload schedule to the service as an XML string; the reply carries no fields of its
 * own.
 */
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface.ServiceCommands
{
    public class UpdateScheduleCommand : CommandBase
    {
        public UpdateScheduleCommand(string destUri)
            : base("UpdateSchedule", destUri, null)
        {
        }
        public UpdateScheduleCommand(XmlNode node) : base(node) { }
        
        /// <summary>
        /// Holds the schedule as XML text; unset reads as an empty UploadScheduler element.
        /// </summary>
        public string ScheduleNodeXml
        {
            get { return GetPropertyString("ScheduleXml", "<UploadScheduler />"); }
            set { SetProperty("ScheduleXml", value); }
        }
    }
    public class UpdateScheduleReply : CommandReplyBase
    {
        public UpdateScheduleReply(System.Xml.XmlNode node) : base(node) { }
		public UpdateScheduleReply() : base("<UpdateSchedule />") { }

    }
}
