using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;

namespace DortaRex.GalsaNex.Objects.Commands
{
    /// <summary>
    /// /This class is used to upload a customer file for a given customerId to the server
    /// /To use this class, create a new instance of it and call Execute
    /// 
    /// The command will upload the file to the folder specifed in the config, Upload folder, then customer id, then file name
    /// </summary>
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class CustomerFileUploadCommand : CommandBase
    {
        /// <summary>
        /// Local full path to source file
        /// </summary>
        private string _sourceFileName;
        /// <summary>
        /// Destination file name on server
        /// </summary>
        private string _destFileName;
        /// <summary>
        /// Customer the file belongs to
        /// </summary>
        private int _customerId;
        /// <summary>
        /// Zero-based chunk position; zero makes the server create the file, any later value
        /// appends to it.
        /// </summary>
        private int _currentIndex; //starting index at 0
        /// <summary>
        /// Index of the last chunk (count minus one), not the count of chunks.
        /// </summary>
        private int _totalIndex;

        private byte[] _data;

        /// <summary>
        /// Matches the four-argument UploadFile so it can be run through BeginInvoke.
        /// </summary>
        public delegate void UploadFileDelegate(int customerId, string sourceFile, string destFileName, bool throwException);

        //events for reporting back status when the file is being uploaded
        public delegate void UploadProgressEventHandler(string fileName, int percent);
        /// <summary>
        /// Static events are shared by every upload in the process, so handlers get the file name
        /// to tell uploads apart.
        /// </summary>
        public static event UploadProgressEventHandler UploadProgress;

        public delegate void UploadFinishedEventHandler(string fileName, Exception ex);
        public static event UploadFinishedEventHandler UploadFinished;

        /// <summary>
        /// Private contructor so that it is required to use the static UploadFile method
        /// </summary>
        private CustomerFileUploadCommand() { }

        /// <summary>
        /// Create a new instance to upload
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="sourceFile"></param>
        /// <param name="destFileName"></param>
        public CustomerFileUploadCommand(int customerId, string sourceFile, string destFileName)
        {
            _customerId = customerId;
            _sourceFileName = sourceFile;
            _destFileName = destFileName;
        }

        /// <summary>
        /// Creates a new instance of upload
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="sourceFile"></param>
        /// <param name="destFileName"></param>
        /// <param name="chunk"></param>
        public CustomerFileUploadCommand(int customerId, string sourceFile, string destFileName, byte[] currentChunk, int curIndex, int totalIndex)
        {
            _customerId = customerId;
            _sourceFileName = sourceFile;
            _destFileName = destFileName;
            _data = currentChunk;
            _currentIndex = curIndex;
            _totalIndex = totalIndex;
        }

        /// <summary>
        /// Used for remote UploadFile delegate to read file into memory for compression and meter file
        /// </summary>
        internal void LoadFileToMemory()
        {
            // A byteSize of 0 never splits, so the whole file comes back as the single entry 0.
            _data = CompressFile(_sourceFileName, 0)[0];
        }

        /// <summary>
        /// Compresses a file into one or more gzip chunks
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="byteSize">0 = no max  so list should have index of 0</param>
        /// <returns></returns>
        internal static List<byte[]> CompressFile(string fileName, int byteSize)
        {
            List<byte[]> retval = new List<byte[]>();

            using (FileStream loadStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                int index = 0;
                long lngFileLen = loadStream.Length;
                // The raw bytes are also passed to a null stream, so no copy is written to disk.
                using (Stream fs = Stream.Null)
                {
                    MemoryStream ms = new MemoryStream();
                    GZipStream gzStream = new GZipStream(ms, CompressionMode.Compress, true);

                    byte[] dataBuffer;
                    int intBufferSize = 1000;
                    int counter = 0;

                    while (loadStream.Position < lngFileLen)
                    {
                        // The counter goes up by the 1000-byte buffer size, not by compressed
                        // bytes, so a chunk closes after a bit more than byteSize raw bytes; for
                        // 1000000 that is 1001000 raw bytes per chunk.
                        if (byteSize > 0 && counter > byteSize)
                        {
                            // Each chunk is its own gzip stream, so the server can decompress
                            // every chunk separately and append the results.
                            gzStream.Flush();
                            //close the current stream and add the data to the return value array
                            gzStream.Close();
                            retval.Add(ms.ToArray());
                            gzStream.Dispose();
                            ms.Close();
                            ms.Dispose();

                            //create a new stream and reset the counter to 0
                            ms = new MemoryStream();
                            gzStream = new GZipStream(ms, CompressionMode.Compress, true);
                            counter = 0;
                        }

                        dataBuffer = new byte[intBufferSize];
                        // The last read is cut to the file end; with 2500 bytes the reads are
                        // 1000, 1000 and 500.
                        int toindex = Math.Min(index + intBufferSize, (int)lngFileLen);
                        loadStream.Read(dataBuffer, 0, toindex - index);
                        fs.Write(dataBuffer, 0, toindex - index);

                        gzStream.Write(dataBuffer, 0, toindex - index);
                        index = toindex;
                        counter += intBufferSize;
                    }

                    gzStream.Flush();
                    gzStream.Close();
                    fs.Close();

                    // ToArray returns only the data written, not the whole internal buffer.
                    retval.Add(ms.ToArray());

                    return retval;
                }
            } 
        }

        /// <summary>
        /// Returns source file name
        /// </summary>
        public string SourceFileName
        {
            get
            {
                return _sourceFileName;
            }
        }

        /// <summary>
        /// Returns destiation file name
        /// </summary>
        public string DestFileName
        {
            get
            {
                return _destFileName;
            }
        }

        /// <summary>
        /// Returns current customer id
        /// </summary>
        public int CustomerId
        {
            get
            {
                return _customerId;
            }
        }

        /// <summary>
        /// Uploads a file for a given customer in the system
        /// </summary>
        public static void UploadFileAsync(int customerId, string sourceFile, string destFileName)
        {
            var orderStatusDelegate = new UploadFileDelegate(UploadFile);
            // Runs on a thread-pool thread with throwException false, so failures are reported
            // only through UploadFinished.
            orderStatusDelegate.BeginInvoke(customerId, sourceFile, destFileName, false, UploadFileAsyncCallback, null);
        }

        public static void UploadFileAsyncCallback(IAsyncResult result)
        {
            //nothing at this point
        }

        /// <summary>
        /// Compresses a file then sends it to the server in byte arrays
        /// with the given file name and customer id
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="sourceFile"></param>
        /// <param name="destFileName"></param>
        public static void UploadFile(int customerId, string sourceFile, string destFileName)
        {
            UploadFile(customerId, sourceFile, destFileName, true);
        }

        public static void UploadFile(int customerId, string sourceFile, string destFileName, bool throwException)
        {
            try
            {
                //Read source file into memory for compression, partitioned into pieces
                var list = CustomerFileUploadCommand.CompressFile(sourceFile, 1000000); //List<byte[]> data
                //fire off event that register upload progress with 0 percent first
                FireUploadStatusEvent(sourceFile, 0);
                int count = 0;
                int percent = 0;

                foreach (var bData in list)
                {
                    // Chunks are sent one at a time and in order, since the server appends each
                    // chunk to the file the first one created.
                    DataPortal.Execute(new CustomerFileUploadCommand(customerId, sourceFile, destFileName, bData, count++, list.Count - 1));
                    // Integer percent; with 3 chunks it reports 33, 66 and 100.
                    percent = ((count) * 100) / (list.Count);
                    FireUploadStatusEvent(sourceFile, percent);
                }

                //to be sure, fire off upload event again with 100% complete
                FireUploadStatusEvent(sourceFile, 100);
                FireUploadFinishedEvent(sourceFile, null);
            }
            catch (Exception ex)
            {
                FireUploadFinishedEvent(sourceFile, ex);
                if (throwException)
                {
                    // throw ex resets the stack trace to this line.
                    throw ex;
                }
            }

        }

        /// <summary>
        /// Fires the upload status event
        /// </summary>
        /// <param name="percentComplete"> </param>
        private static void FireUploadStatusEvent(string FileName, int percentComplete)
        {
            if (UploadProgress != null)
                UploadProgress(FileName, percentComplete);
        }

        /// <summary>
        /// Fires the upload finished event
        /// </summary>
        /// <param name="ex"> </param>
        private static void FireUploadFinishedEvent(string FileName, Exception ex)
        {
            if (UploadFinished != null)
                UploadFinished(FileName, ex);
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_sourceFileName), ref _sourceFileName, getState);
            GetOrSet(info, nameof(_destFileName), ref _destFileName, getState);
            GetOrSet(info, nameof(_customerId), ref _customerId, getState);
            GetOrSet(info, nameof(_currentIndex), ref _currentIndex, getState);
            GetOrSet(info, nameof(_totalIndex), ref _totalIndex, getState);
            GetOrSet(info, nameof(_data), ref _data, getState);
        }

        /// <summary>
        /// Executes the commands on the server based on what our specifications are
        /// </summary>
        protected override void DataPortal_Execute()
        {
            //This command implements a byte array to transport the file, where the file
            //was compressed before transmitting.
            //On the server, we do the inverse and create a file from the input stream.

            //if the working directory does not exist, create it now
            string saveFile = GetDestinationFileName();

            //assume we're starting over if index is 0, else continue
            FileMode mode = _currentIndex > 0 ? FileMode.Append : FileMode.Create;

            using (FileStream outFile = new FileStream(saveFile, mode, FileAccess.Write, FileShare.None))
            {
                var fileStream = new MemoryStream(_data);
                GZipStream gzipStream = new GZipStream(fileStream, CompressionMode.Decompress);

                //Now write to the file
                byte[] block = new byte[1000];
                // The first block is written before the loop; the loop stops after a read returns
                // 0 bytes.
                int actualAmtRead = ReadAllBytesFromStream(gzipStream, block);
                outFile.Write(block, 0, actualAmtRead);

                while (actualAmtRead > 0)
                {
                    actualAmtRead = ReadAllBytesFromStream(gzipStream, block);
                    outFile.Write(block, 0, actualAmtRead);
                }
                gzipStream.Close();
                outFile.Flush();
                outFile.Close();
            }

        }

        private string GetDestinationFileName()
        {
            string workPath = System.IO.Path.Combine(AppConfig.ConfigDirectory, "Upload");
            string customerPath = System.IO.Path.Combine(workPath, this._customerId.ToString());

            if (!System.IO.Directory.Exists(workPath))
                System.IO.Directory.CreateDirectory(workPath);

            if (!System.IO.Directory.Exists(customerPath))
                System.IO.Directory.CreateDirectory(customerPath);

            string customerRoot = System.IO.Path.GetFullPath(customerPath)
                .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                + System.IO.Path.DirectorySeparatorChar;
            // A null name becomes empty, which resolves to the folder itself and is rejected
            // below.
            string destPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(customerRoot, _destFileName ?? string.Empty));

            // Rejects names that resolve outside the customer folder, such as ones with "..", or
            // to the folder itself; the trailing separator keeps a sibling like "12x" from
            // matching "12".
            if (!destPath.StartsWith(customerRoot, StringComparison.OrdinalIgnoreCase) || destPath.Length == customerRoot.Length)
                throw new ArgumentException("Destination file name must refer to a file within the customer upload folder.");

            return destPath;
        }

        /// <summary>
        /// Guarantee read of each byte; resolve overwriting our oldData.
        /// .read(byte[]) only reads as big as its array capacity.
        /// Therefore with: byte[5] = {'z','z','z','z','z'}
        /// and input string "hello there", then hello would be put into the byte[], 
        /// the 'z' would stay in there. Without this, we get oldData overwriting.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="buffer"></param>
        /// <returns>bytesRead</returns>
        internal static int ReadAllBytesFromStream(Stream stream, byte[] buffer)
        {
            int offset = 0;
            int res = 0;
            // Each Read call asks for at most 100 bytes, even when more room is left in the
            // buffer.
            int readSize = 100;
            while (true)
            {
                // uses the minimum available value for the reader capacity
                int bytes = stream.Read(buffer, offset, Math.Min(buffer.Length - offset, readSize));
                // Returns only when a read gives 0, so it fills the whole buffer unless the stream
                // ends first; a short result means the stream is done.
                if (bytes == 0) { break; }
                offset += bytes;
                res += bytes;
            }
            return res;
        }
    }
}
