/*
 * Lists log files and can return their contents. The command carries a wildcard filter and a flag.
 * For each matching path the handler calls AddFile, which appends a LogFileInfo element under
 * FileList holding the file's full path, name, last write time and size. When contents are asked
 * for, the file's bytes go into a FileContents child as Base64. A received reply rebuilds one
 * LogFileInfo per element, and files over 5,000,000 bytes are sent as their first and last
 * 2,500,000 bytes with a marker between.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;

namespace GalsaNex.Pharmacy.DataInterface.ServiceCommands
{
    public class GetLogFilesCommand : CommandBase
    {
        public GetLogFilesCommand(string destUri)
            : base("GetLogFiles", destUri, null)
        {
        }
        public GetLogFilesCommand(XmlNode node) : base(node) { }


        /// <summary>
        /// A Directory.GetFiles pattern; unset means *.*, which matches every file.
        /// </summary>
        public string FileNameFilter
        {
            get { return GetPropertyString("FileNameFilter", "*.*"); }
            set { SetProperty("FileNameFilter", value); }
        }

        public bool ReturnContents
        {
            get { return GetPropertyBool("ReturnContents", false); }
            set { SetProperty("ReturnContents", value); }
        }
    }

    public class GetLogFilesReply : CommandReplyBase
    {
        private System.Collections.Generic.List<LogFileInfo> _files = new System.Collections.Generic.List<LogFileInfo>();
        /// <summary>
        /// FileList is created when the message lacks it, so a reply with no files still yields an
        /// empty Files array.
        /// </summary>
        public GetLogFilesReply(System.Xml.XmlNode node)
            : base(node)
        {
		    foreach (XmlNode n in XMLUtil.GetChildNode(node, "FileList", true).SelectNodes("LogFileInfo"))
				_files.Add(new LogFileInfo(n));
        }
		public GetLogFilesReply()
			: base("<GetLogFiles />")
		{
        }
        /// <summary>
        /// Returns a copy; changing the array does not change the reply.
        /// </summary>
        public LogFileInfo[] Files
        {
            get { return _files.ToArray(); }
        }
		public void AddFile(string fileName, bool includeContents)
		{
			// The constructor appends the new element under FileList itself, so the XML and _files
			// stay in step.
			LogFileInfo lfi = new LogFileInfo(XMLUtil.GetChildNode(this._node, "FileList", true), fileName);

			if (includeContents)
				lfi.SetFileContents(fileName);

			this._files.Add(lfi);
		}
	}

    public class LogFileInfo : XMLDataClass
    {
		/// <summary>
		/// Creates its own element under parentNode, then records the file's metadata from disk.
		/// The file must exist for the Length read to succeed.
		/// </summary>
		internal LogFileInfo(System.Xml.XmlNode parentNode, string fullPath) : base(parentNode.OwnerDocument.CreateElement("LogFileInfo"))
		{
			parentNode.AppendChild(_node);
			FileInfo fi = new FileInfo(fullPath);
			this.FullName = fullPath;
			this.Name = fi.Name;
			this.ModifiedDate = fi.LastWriteTime;
			this.FileSize = (int)fi.Length;
		}
		internal LogFileInfo(XmlNode node) : base(node) { }

		public DateTime ModifiedDate 
		{
			get { return GetPropertyDateTime("ModifiedDate", new DateTime(1900, 1, 1)); }
			protected set { SetPropertyDateTime("ModifiedDate", value); }
		}
		public string FullName 
		{
			get { return GetPropertyString("FullName", ""); }
			protected set { SetProperty("FullName", value); }
		}
		public string Name 
		{
			get { return GetPropertyString("Name", ""); }
			protected set { SetProperty("Name", value); }
		}
		public int FileSize 
		{
			get { return GetPropertyInt("FileSize", 0); }
			protected set { SetProperty("FileSize", value); }
		}

		/// <summary>
		/// Sizes use integer division: 1,536,000 bytes show as 1,500 KB, and any file under 1,024
		/// bytes shows as 0 KB.
		/// </summary>
		public override string  ToString()
		{
			int kb = this.FileSize/1024;
			return Name + " -  " + kb.ToString("#,##0") + " KB";
		}

		public bool HasContents { get { return XMLUtil.GetChildNode(_node, "FileContents", false) != null; } }
		/// <summary>
		/// Decodes the Base64 bytes to text with the system default encoding. When no contents were
		/// set, an empty FileContents element is created and an empty string comes back.
		/// </summary>
		public string GetFileContents()
		{
			XmlNode contentsNode = XMLUtil.GetChildNode(_node, "FileContents", true);
			using (MemoryStream s = new MemoryStream(Convert.FromBase64String(contentsNode.InnerText)))
			{
				TextReader tr = new StreamReader(s, Encoding.Default);
				string contents = tr.ReadToEnd();
				return contents;
			}
		}
        public void SetFileContents(string fileName)
        {
			XmlNode contentsNode = XMLUtil.GetChildNode(_node, "FileContents", true);
			using (StreamReader tr = new StreamReader(fileName, Encoding.Default))
			{
				BinaryReader br = new BinaryReader(tr.BaseStream);
				// Example: an 8,000,000-byte file keeps bytes 0 to 2,499,999, then the marker,
				// then bytes 5,500,000 to 7,999,999. The result is 5,000,000 bytes plus the
				// marker's length.
				if (br.BaseStream.Length > 5000000)
				{
					// TRUNCATE THE RESULTS - DON'T SEND TOO LARGE MESSAGES
					byte[] hr = new ASCIIEncoding().GetBytes("\r\n\r\n----------------------------------------------------------\r\n" +
																		 "*                                                        *\r\n" +
																		 "*               DATA TRUNCATED HERE                      *\r\n" +
																		 "*                                                        *\r\n" +
																		 "----------------------------------------------------------\r\n\r\n\r\n"
																		);
					byte[] newBytes = new byte[5000000 + hr.Length];
					Array.Copy(br.ReadBytes(2500000), newBytes, 2500000);
					// Seeks to exactly 2,500,000 bytes before the end to read the tail.
					br.BaseStream.Position = br.BaseStream.Length - 2500000;
					Array.Copy(br.ReadBytes(2500000), 0, newBytes, newBytes.Length - 2500000, 2500000);
					// The marker fills the gap left between head and tail.
					Array.Copy(hr, 0, newBytes, 2500000, hr.Length);
					contentsNode.InnerText = Convert.ToBase64String(newBytes);
				}
				else
					contentsNode.InnerText = Convert.ToBase64String(br.ReadBytes((int)br.BaseStream.Length));
				tr.Close();
			}
		}
	}
}
