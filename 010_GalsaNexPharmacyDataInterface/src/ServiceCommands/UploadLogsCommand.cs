/*
 * Message types for starting upload processing and for uploading named log files; only
 * UploadLogFilesCommand carries data, a list of file names.
 */
using System;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface.ServiceCommands
{
    public class BeginUploadProcessingCommand : CommandBase
    {
        public BeginUploadProcessingCommand(string destUri) : base("BeginUploadProcessing", destUri, null) { }
        public BeginUploadProcessingCommand(System.Xml.XmlNode node) : base(node) { }

    }
    public class BeginUploadProcessingReply : CommandReplyBase
    {
        public BeginUploadProcessingReply(System.Xml.XmlNode node) : base(node) { }
        public BeginUploadProcessingReply() : base("<BeginUploadProcessing />") { }
    }

    public class UploadLogFilesCommand : CommandBase
    {
        public UploadLogFilesCommand(string destUri) : base("UploadLogFiles", destUri, null) { }
        public UploadLogFilesCommand(System.Xml.XmlNode node) : base(node) { }

        /// <summary>
        /// Stored as one comma-joined string. A name containing a comma therefore comes back split
        /// in two, and an empty list reads back as a single empty name.
        /// </summary>
        public string[] FileNames
        {
            get { return GetPropertyString("FileNameList", "").Split(','); }
            set { SetProperty("FileNameList", string.Join(",", value)); }
        }
    }
    public class UploadLogFilesReply : CommandReplyBase
    {
        public UploadLogFilesReply(System.Xml.XmlNode node) : base(node) { }
        public UploadLogFilesReply() : base("<UploadLogFiles />") { }
    }
}
