/*
 * Builds, sends and rebuilds the XML command and reply messages exchanged with the service. A new
 * command is an XML element stamped with its destination URI, its own runtime type name, and the
 * sending application's name, version and process id. SendReceive posts that element as UTF-8 to
 * the destination over HTTP and turns the XML that comes back into a reply object. Both sides
 * recreate objects from a message by reading its TypeName attribute, finding that type in this
 * assembly and calling its constructor that takes the root XmlNode. A failed command is reported
 * by an Exception child element in the reply, which SendReceive can turn into a
 * CommandFailedException.
 */
using System;
using System.Data;
using System.Text;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using System.Xml;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Commands;
using System.Reflection;
using System.Diagnostics;
using System.Net;
using System.IO;

namespace GalsaNex.Pharmacy.DataInterface.ServiceCommands
{
    /// <summary>
    /// Thrown by SendReceive when the reply carries an Exception element; its message names the
    /// command's class and the remote error text.
    /// </summary>
    public class CommandFailedException : System.Exception
    {
        public CommandFailedException(CommandBase cmd, CommandException ex)
            : base("Command '" + cmd.GetType().Name + "' Failed with Error: " + ex.Message)
        {
        }
    }
    
    public class CommandBase : XMLDataClass
    {
        protected CommandBase(System.Xml.XmlNode node)
            : base(node)
        {
        }

        /// <summary>
        /// Used for a new outgoing command. TypeName records the runtime subclass, not CommandBase,
        /// so LoadCommandObject on the receiving side rebuilds the same class.
        /// </summary>
        protected CommandBase(string nodeName, string destUri, params string[] nameValuePairs)
            : base(nodeName, nameValuePairs)
        {
            XMLUtil.SetAttribute(_node, "Destination", destUri);
            XMLUtil.SetAttribute(_node, "TypeName", this.GetType().FullName);
            SetAppInformation(_node);
        }

        /// <summary>
        /// Posts the command and returns its reply as T. The timeout, in milliseconds, goes to
        /// HttpWebRequest.Timeout, which bounds both getting the request stream and waiting for the
        /// response. The Exception check runs before the type check, so with throwMsgExceptions a
        /// failed reply raises CommandFailedException whatever its type. Without it, a reply of
        /// another type raises ArgumentException, and a matching one is returned with its Exception
        /// element for the caller to inspect.
        /// </summary>
        public T SendReceive<T>(int timeoutMilleseconds, bool throwMsgExceptions) where T : CommandReplyBase
        { 
            UTF8Encoding utf8 = new UTF8Encoding();
            // The whole command element travels, attributes and Data payload included.
            Byte[] encodedBytes = utf8.GetBytes(_node.OuterXml);

            HttpWebRequest http = (HttpWebRequest)WebRequest.Create(this.Destination);
            http.Timeout = timeoutMilleseconds;
            http.Method = "Post";
            Stream newStream = http.GetRequestStream();
            newStream.Write(encodedBytes, 0, encodedBytes.Length);
            newStream.Close();

            HttpWebResponse response = (HttpWebResponse)http.GetResponse();
            StreamReader sr = new StreamReader(response.GetResponseStream());
            XmlDocument doc = new XmlDocument();
            // The response is closed, also when its reply fails to load, giving its connection back: under Mono one left open holds
            // one of the two a host allows, so the third command to the service (a log file's contents after the lists) waited until it timed out.
            try
            {
                doc.Load(sr);
            }
            finally
            {
                response.Close();
            }
            // The reply's own TypeName decides which class is built; T only checks the result and
            // does not choose it.
            CommandReplyBase ret = LoadReplyObject(doc);
            if (throwMsgExceptions && ret.Exception != null)
                throw new CommandFailedException(this, ret.Exception);
            if(ret is T == false)
                throw new ArgumentException("Return message is of type '" + ret.GetType().Name + "'. Expected '" + typeof(T).Name );
            return (T)ret;
        }
        public static CommandReplyBase LoadReplyObject(XmlDocument doc)
        {
            return (CommandReplyBase)LoadObjectByType(doc);
        }
        public static CommandReplyBase LoadReplyObject(string xmlData)
        {
            return (CommandReplyBase)LoadObjectByType(xmlData);
        }
        public static CommandBase LoadCommandObject(string xmlData)
        {
            return (CommandBase)LoadObjectByType(xmlData);
        }
        private static object LoadObjectByType(string xmlData)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlData);
            return LoadObjectByType(doc);
        }
        /// <summary>
        /// A missing TypeName attribute throws ArgumentException, and GetType with throwOnError
        /// true throws when the name is not a type in the executing assembly. The root element is
        /// passed as the single constructor argument, so every command and reply class needs a
        /// constructor taking an XmlNode.
        /// </summary>
        private static object LoadObjectByType(XmlDocument doc)
        {
            string typeName = XMLUtil.GetAttribute(doc.DocumentElement, "TypeName", null);
            if (typeName == null)
                throw new System.ArgumentException("No TypeName attribute exists in command message.");
            Type type = Assembly.GetExecutingAssembly().GetType(typeName, true);
            return type.Assembly.CreateInstance(type.FullName,
                true, System.Reflection.BindingFlags.Default, null, new object[] { doc.DocumentElement }, System.Globalization.CultureInfo.CurrentCulture, null);
        }
        public string Destination { get { return XMLUtil.GetAttribute(_node, "Destination", ""); } }
        /// <summary>
        /// Parsed with the invariant culture, so "1.5" reads the same on every locale; an absent
        /// attribute gives 0.0. Nothing in this class writes it.
        /// </summary>
        public decimal Version { get { return decimal.Parse(XMLUtil.GetAttribute(_node, "Version", "0.0"), System.Globalization.CultureInfo.InvariantCulture); } }

        public string ToXMLString()
        {
            return _node.OuterXml;
        }
        /// <summary>
        /// Deep-copies the command element and drops a Data element from the copy. A reply can then
        /// start from the command's attributes without its payload, while the command itself is
        /// left unchanged.
        /// </summary>
        internal XmlNode CreateReplyMessageNode()
        {
            XmlNode clone = _node.CloneNode(true);
            XmlNode dataNode = clone.SelectSingleNode("//Data");
            if (dataNode != null)
                dataNode.ParentNode.RemoveChild(dataNode);
            return clone;
        }
        /// <summary>
        /// Gets the named child of the Data element, creating Data and the child when missing.
        /// Subclasses keep their payload there, and CreateReplyMessageNode strips it.
        /// </summary>
        protected XmlNode GetOrCreateDataNode(string nodeName)
        {
            return XMLUtil.GetChildNode(XMLUtil.GetChildNode(_node, "Data", true), nodeName, true);
        }

        /// <summary>
        /// Stamps the entry assembly's name onto the node. The version is the assembly's file
        /// version when that attribute exists, or else its assembly version. The current process id
        /// is added as well.
        /// </summary>
        internal static void SetAppInformation(XmlNode node)
        {
            Assembly asy = Assembly.GetEntryAssembly();
            AssemblyName asyName = asy.GetName();
            string appName = asy.GetName().Name;

			//GalsaNex version & build number are in the file version attribute
			object[] attrList = asy.GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false);
			string versionBuild = "";
			if (attrList.Length > 0)
				versionBuild = ((System.Reflection.AssemblyFileVersionAttribute)attrList[0]).Version;
			else
				versionBuild = asyName.Version.ToString();

			XMLUtil.SetAttribute(node, "AppName", appName);
			XMLUtil.SetAttribute(node, "AppVersion", versionBuild);
			XMLUtil.SetAttribute(node, "ProcessId", Process.GetCurrentProcess().Id.ToString());			
		}
    }
    public class CommandException : XMLDataClass
    {
        internal CommandException(XmlNode node) : base(node) { }
        /// <summary>
        /// Writes the exception's full type name, message and stack trace into the given node so
        /// they travel in the XML; the object only wraps that node.
        /// </summary>
        internal CommandException(XmlNode node, Exception ex)
            : base(node)
        {
            SetProperty("ExceptionName", ex.GetType().FullName);
            SetProperty("Message", ex.Message);
            SetProperty("StackTrace", ex.StackTrace);
        }
        public string ExceptionName { get { return GetPropertyString("ExceptionName", ""); } }
        public string Message { get { return GetPropertyString("Message", ""); } }
        public string StackTrace { get { return GetPropertyString("StackTrace", ""); } }
    }

    /// <summary>
    /// Base of every reply. Both constructors set TypeName to the runtime class, overwriting any
    /// value in the loaded XML, so a reply always names the class holding it.
    /// </summary>
    public class CommandReplyBase : XMLDataClass
    {
        protected XmlNode _resultsNode;

        public CommandReplyBase(string xmlStream) : base(xmlStream)
        {
            XMLUtil.SetAttribute(_node, "TypeName", this.GetType().FullName);
        }
        public CommandReplyBase(System.Xml.XmlNode node) : base(node)
        {
            XMLUtil.SetAttribute(_node, "TypeName", this.GetType().FullName);
        }

		public decimal Version { get { return decimal.Parse(XMLUtil.GetAttribute(_node, "Version", "0.0"), System.Globalization.CultureInfo.InvariantCulture); } }

        /// <summary>
        /// Null when no Success value was set. Setting null is not allowed, because value.Value
        /// throws InvalidOperationException.
        /// </summary>
        public bool? Success
        {
            get { return GetPropertyBool("Success", null); }
            set { SetPropertyBool("Success", value.Value); }
        }

        /// <summary>
        /// Fills an Exception child, created when missing, with the details of ex. The
        /// CommandException built here is not kept, since its data lives in the node.
        /// </summary>
        public void SetException(Exception ex)
        { 
            new CommandException(XMLUtil.GetChildNode(_node, "Exception", true), ex);
        }
        public CommandException Exception
        {
            get
            {
                // Only a direct child named Exception counts; SendReceive treats a non-null result
                // as a failed command.
                XmlNode errNode = _node.SelectSingleNode("Exception");
                CommandException ret = null;
                if (errNode != null)
                    ret = new CommandException(errNode);
                return ret;
            }
        }

        public string ToXMLString()
        {
            return _node.OuterXml;
        }
    }
}
