// Stand-in for the print server and printer these machines lack: a CUPS server (IPP over HTTP) with one PostScript printer.
// Mono's System.Drawing printing (PrintDocument, as 006's report window prints) finds its printers and prints through
// libcups, which asks the server that the environment variable CUPS_SERVER names (host:port). The server lists its printer
// (the default one), serves its PPD, and takes print jobs: each job's document (the PostScript Mono makes) is written to
// the folder it is given, named by the job's number, and kept in Printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PrintServer
{
    public sealed class PrintServer : IDisposable
    {
        public const string PrinterName = "GalsaNexPrinter";

        /// <summary>The files of the documents printed, in the order of their jobs.</summary>
        public readonly List<string> Printed = new List<string>();

        private readonly TcpListener _listener;
        private readonly string _folder;
        private readonly string _printerUri;
        private int _jobs;

        public PrintServer(string folder, int port)
        {
            _folder = Path.GetFullPath(folder);
            Directory.CreateDirectory(_folder);
            _printerUri = "ipp://127.0.0.1:" + port + "/printers/" + PrinterName;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1 || args.Length > 2)
            {
                Console.Error.WriteLine("usage: PrintServer.exe <folder for the printed documents> [port, 8631]");
                Environment.Exit(1);
            }
            int port = args.Length > 1 ? int.Parse(args[1]) : 8631;
            using (new PrintServer(args[0], port))
            {
                Console.WriteLine("Print server at 127.0.0.1:" + port + " (CUPS_SERVER=127.0.0.1:" + port + "), printer " + PrinterName
                    + ", printing into " + Path.GetFullPath(args[0]));
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { } // stopped
        }

        /// <summary>
        /// Answers a connection's HTTP/1.1 requests (libcups keeps it open): IPP posts and a GET of the printer's PPD. Plain
        /// sockets, not HttpListener: Mono's HttpListener ends a chunked body early when a read brings a chunk's header alone.
        /// </summary>
        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    for (string request = Line(stream); !string.IsNullOrEmpty(request); request = Line(stream))
                    {
                        var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        for (string header = Line(stream); !string.IsNullOrEmpty(header); header = Line(stream))
                            headers[header.Substring(0, header.IndexOf(':'))] = header.Substring(header.IndexOf(':') + 1).Trim();
                        if (headers.TryGetValue("Expect", out string expect) && expect == "100-continue")
                            Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
                        byte[] body = Body(stream, headers);
                        string status = "200 OK", type = "application/ipp";
                        byte[] reply;
                        // Any POST is read as IPP whatever its path, and GET serves only this
                        // printer's PPD; CUPS routes requests by their resource and serves other
                        // files and pages as well.
                        if (request.StartsWith("POST "))
                            reply = Ipp(body);
                        else if (request.StartsWith("GET /printers/" + PrinterName + ".ppd "))
                        {
                            reply = Encoding.ASCII.GetBytes(Ppd);
                            type = "application/vnd.cups-ppd";
                        }
                        else
                        {
                            status = "404 Not Found";
                            reply = new byte[0];
                        }
                        Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + reply.Length + "\r\n\r\n"));
                        Write(stream, reply);
                    }
                }
                catch (IOException) { } // the client closed the connection
            }
        }

        /// <summary>A request's body: its Content-Length's bytes, or its chunks.</summary>
        private static byte[] Body(Stream stream, Dictionary<string, string> headers)
        {
            var body = new MemoryStream();
            if (headers.TryGetValue("Transfer-Encoding", out string encoding) && encoding == "chunked")
            {
                for (int size; (size = Convert.ToInt32(Line(stream).Split(';')[0], 16)) > 0; Line(stream))
                    Copy(stream, body, size);
                Line(stream); // the empty trailer
            }
            else if (headers.TryGetValue("Content-Length", out string length))
                Copy(stream, body, int.Parse(length));
            return body.ToArray();
        }

        private static void Copy(Stream from, Stream to, int count)
        {
            var buffer = new byte[8192];
            for (int read; count > 0; count -= read)
            {
                read = from.Read(buffer, 0, Math.Min(count, buffer.Length));
                if (read == 0) throw new IOException("The connection closed within a body.");
                to.Write(buffer, 0, read);
            }
        }

        /// <summary>A line of the request without its CRLF; null at the connection's end.</summary>
        private static string Line(Stream stream)
        {
            var line = new StringBuilder();
            for (int c = stream.ReadByte(); c != '\n'; c = stream.ReadByte())
            {
                if (c < 0) return line.Length > 0 ? line.ToString() : null;
                if (c != '\r') line.Append((char)c);
            }
            return line.ToString();
        }

        private static void Write(Stream stream, byte[] bytes) => stream.Write(bytes, 0, bytes.Length);

        /// <summary>Answers an IPP request: the printer's attributes, a new job, a job's document.</summary>
        private byte[] Ipp(byte[] request)
        {
            var read = new IppReader(request);
            short version = read.Int16();
            short operation = read.Int16();
            int requestId = read.Int32();
            Dictionary<string, object> attributes = read.Attributes();
            Console.WriteLine("IPP operation 0x" + operation.ToString("x4"));

            var reply = new IppWriter();
            reply.Int16(version);
            short status = 0;
            var job = new IppWriter();
            // Only these five operations are answered; others that CUPS carries out, among them
            // Print-Job, Validate-Job, Get-Jobs and Cancel-Job, get
            // server-error-operation-not-supported here, so a client must print by Create-Job
            // followed by Send-Document.
            switch (operation)
            {
                case 0x4001: // CUPS-Get-Default
                case 0x4002: // CUPS-Get-Printers
                case 0x000B: // Get-Printer-Attributes
                    Printer(job);
                    break;
                case 0x0005: // Create-Job
                case 0x0006: // Send-Document
                    // A Send-Document's job-id is taken as sent, without checking that a
                    // Create-Job issued it; CUPS answers an unknown job with
                    // client-error-not-found. Job numbers start again at 1 with each new server,
                    // so a folder used by two runs has its earlier files overwritten.
                    int id = operation == 0x0006 ? (int)attributes["job-id"] : Interlocked.Increment(ref _jobs);
                    if (operation == 0x0006)
                        Print(id, request, read.Position);
                    // The job is reported completed (9) as soon as its document is on disk, since
                    // nothing is printed; CUPS would report it still queued or processing.
                    Job(job, id, operation == 0x0005 ? 3 : 9);
                    break;
                default:
                    status = 0x0501; // server-error-operation-not-supported
                    break;
            }
            reply.Int16(status);
            reply.Int32(requestId);
            reply.Tag(0x01);
            reply.Value(0x47, "attributes-charset", "utf-8");
            reply.Value(0x48, "attributes-natural-language", "en");
            reply.Bytes(job.ToArray());
            reply.Tag(0x03);
            return reply.ToArray();
        }

        /// <summary>Writes the job's document, which follows the request's attributes, to the folder.</summary>
        private void Print(int id, byte[] request, int start)
        {
            // Each Send-Document for a job writes this same file, so a job with several documents
            // keeps only its last one, while CUPS prints them all; Printed then names the file
            // once for each document.
            string file = Path.Combine(_folder, id + ".ps");
            using (var document = File.Create(file))
                document.Write(request, start, request.Length - start);
            lock (Printed) Printed.Add(file);
            Console.WriteLine("Printed job " + id + " into " + file);
        }

        private void Printer(IppWriter group)
        {
            group.Tag(0x04);
            group.Value(0x45, "printer-uri-supported", _printerUri);
            group.Value(0x42, "printer-name", PrinterName);
            group.Value(0x41, "printer-info", "GalsaNex printer (stand-in)");
            group.Value(0x41, "printer-make-and-model", "Generic PostScript Printer");
            group.Value(0x23, "printer-state", 3); // idle
            group.Value(0x44, "printer-state-reasons", "none");
            group.Value(0x22, "printer-is-accepting-jobs", true);
            group.Value(0x23, "operations-supported", 0x0005, 0x0006, 0x000B);
            group.Value(0x49, "document-format-supported", "application/postscript", "application/octet-stream");
        }

        private void Job(IppWriter group, int id, int state)
        {
            group.Tag(0x02);
            group.Value(0x21, "job-id", id);
            group.Value(0x45, "job-uri", _printerUri.Replace("/printers/" + PrinterName, "/jobs/" + id));
            group.Value(0x23, "job-state", state); // 3 pending, 9 completed
            group.Value(0x44, "job-state-reasons", state == 9 ? "job-completed-successfully" : "none");
        }

        /// <summary>A PostScript printer's description (letter and A4 paper), as CUPS serves a queue's PPD.</summary>
        private const string Ppd = @"*PPD-Adobe: ""4.3""
*FormatVersion: ""4.3""
*FileVersion: ""1.0""
*LanguageVersion: English
*LanguageEncoding: ISOLatin1
*PCFileName: ""GALSANEX.PPD""
*Manufacturer: ""Generic""
*Product: ""(GalsaNex printer)""
*ModelName: ""Generic PostScript Printer""
*ShortNickName: ""Generic PostScript Printer""
*NickName: ""Generic PostScript Printer""
*PSVersion: ""(3010.000) 0""
*LanguageLevel: ""3""
*ColorDevice: False
*DefaultColorSpace: Gray
*FileSystem: False
*Throughput: ""1""
*LandscapeOrientation: Plus90
*TTRasterizer: Type42
*OpenUI *PageSize/Page Size: PickOne
*OrderDependency: 10 AnySetup *PageSize
*DefaultPageSize: Letter
*PageSize Letter/US Letter: ""<</PageSize[612 792]>>setpagedevice""
*PageSize A4/A4: ""<</PageSize[595 842]>>setpagedevice""
*CloseUI: *PageSize
*OpenUI *PageRegion: PickOne
*OrderDependency: 10 AnySetup *PageRegion
*DefaultPageRegion: Letter
*PageRegion Letter/US Letter: ""<</PageSize[612 792]>>setpagedevice""
*PageRegion A4/A4: ""<</PageSize[595 842]>>setpagedevice""
*CloseUI: *PageRegion
*DefaultImageableArea: Letter
*ImageableArea Letter/US Letter: ""18 36 594 756""
*ImageableArea A4/A4: ""18 36 577 806""
*DefaultPaperDimension: Letter
*PaperDimension Letter/US Letter: ""612 792""
*PaperDimension A4/A4: ""595 842""
*OpenUI *Resolution/Resolution: PickOne
*OrderDependency: 10 AnySetup *Resolution
*DefaultResolution: 300dpi
*Resolution 300dpi/300 DPI: ""<</HWResolution[300 300]>>setpagedevice""
*CloseUI: *Resolution
";

        /// <summary>Reads IPP's big-endian numbers and its attribute groups (to the end tag).</summary>
        private sealed class IppReader
        {
            private readonly byte[] _data;
            public int Position;

            public IppReader(byte[] data) { _data = data; }

            public short Int16() { Position += 2; return (short)((_data[Position - 2] << 8) | _data[Position - 1]); }

            public int Int32() { Position += 4; return (_data[Position - 4] << 24) | (_data[Position - 3] << 16) | (_data[Position - 2] << 8) | _data[Position - 1]; }

            /// <summary>Each attribute's first value: an integer or enum as an int, anything else as text.</summary>
            public Dictionary<string, object> Attributes()
            {
                var attributes = new Dictionary<string, object>();
                while (Position < _data.Length)
                {
                    byte tag = _data[Position++];
                    if (tag == 0x03) break;
                    if (tag < 0x10) continue; // a group's delimiter
                    int nameLength = Int16();
                    string name = Encoding.UTF8.GetString(_data, Position, nameLength);
                    Position += nameLength;
                    int length = Int16();
                    if (name.Length > 0)
                        attributes[name] = tag == 0x21 || tag == 0x23 ? (object)Int32() : Encoding.UTF8.GetString(_data, Position, length);
                    if (name.Length == 0 || !(attributes[name] is int))
                        Position += length;
                }
                return attributes;
            }
        }

        /// <summary>Writes IPP's big-endian numbers, tags and attributes.</summary>
        private sealed class IppWriter
        {
            private readonly MemoryStream _data = new MemoryStream();

            public void Int16(int value) { _data.WriteByte((byte)(value >> 8)); _data.WriteByte((byte)value); }

            public void Int32(int value) { Int16(value >> 16); Int16(value); }

            public void Tag(byte tag) { _data.WriteByte(tag); }

            public void Bytes(byte[] bytes) { _data.Write(bytes, 0, bytes.Length); }

            /// <summary>An attribute with one value or more (text, an integer or enum, or a boolean).</summary>
            public void Value(byte tag, string name, params object[] values)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    byte[] value = values[i] is int number ? new[] { (byte)(number >> 24), (byte)(number >> 16), (byte)(number >> 8), (byte)number }
                        : values[i] is bool flag ? new[] { (byte)(flag ? 1 : 0) } : Encoding.UTF8.GetBytes((string)values[i]);
                    byte[] label = Encoding.UTF8.GetBytes(i == 0 ? name : "");
                    Tag(tag);
                    Int16(label.Length);
                    Bytes(label);
                    Int16(value.Length);
                    Bytes(value);
                }
            }

            public byte[] ToArray() => _data.ToArray();
        }
    }
}
