using System;
using System.IO;
using System.Text;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// Repairs a PDF whose first cross-reference subsection starts at 1 although its first entry is
    /// the free object-zero entry, by turning that 1 into 0 in a copy.
    /// </summary>
    public class PdfCrossReferencesValidator
    {
        #region Constants

        private const string StartXRefKeyword = "startxref";

        private const string XRefKeyword = "xref";

        private const int BufferSize = 1024;

        #endregion

        #region Public Methods

        /// <summary>
        /// Tries to handle the invalid cross-reference start index.
        /// </summary>
        /// <remarks>
        /// The standard cross-reference table contains the following entry.
        /// 0000000000 65535 f <seealso cref="https://stackoverflow.com/questions/9852068/pdf-file-format-what-means-zero-in-a-xref-table_"/>
        /// Unfortunately some PDF generators do not include the first zero {0065535 f} and we need to assume this order to be correct.
        /// Worst-case scenario is that we have an NRE.
        /// </remarks>
        /// <param name="stream">The original stream.</param>
        /// <param name="validatedStream">The validated stream.</param>
        /// <returns><c>true</c> if handled, <c>false</c> otherwise.</returns>
        public static bool TryHandleInvalidCrossReferenceStartIndex(MemoryStream stream, out MemoryStream validatedStream)
        {
            // On every false return validatedStream stays null. The input stream's position is
            // left wherever parsing stopped, so callers reading it again must rewind it.
            validatedStream = null;

            // seek to the last startxref
            if (!TrySeekToStartXRefKeyword(stream))
            {
                // invalid pdf 
                return false;
            }

            // read the offset
            int offset = ReadStartXRefOffset(stream);

            // seek to the offset
            stream.Seek(offset, SeekOrigin.Begin);

            // if the first line is not xref continue
            string line = ReadLine(stream).Trim();
            if (line != XRefKeyword)
            {
                return false;
            }

            // Position of the first byte of the subsection line, the "1" that may be overwritten.
            long zeroBytePosition = stream.Position;

            // read the next line
            string[] header = ReadLine(stream).Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            // read the next line
            line = ReadLine(stream).Trim();

            // check if it is the 0000000000 65535 f entry
            if (header[0] == "1" && line == "0000000000 65535 f")
            {
                // Example: "xref\n1 6\n0000000000 65535 f" becomes "xref\n0 6\n0000000000 65535
                // f". header[0] must equal exactly "1", so changing one byte is enough. The file
                // length stays the same, so every other offset stays valid.
                validatedStream = ChangeByteToZero(stream, zeroBytePosition);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Works on a full copy, so the input stream is never written to. 0x30 is ASCII '0'.
        /// </summary>
        private static MemoryStream ChangeByteToZero(Stream stream, long zeroBytePosition)
        {
            MemoryStream memoryStream = new MemoryStream();

            // copy original stream to memory stream
            stream.Seek(0, SeekOrigin.Begin);
            stream.CopyTo(memoryStream);
            memoryStream.Seek(0, SeekOrigin.Begin);

            // convert memory stream to byte array
            var byteArray = memoryStream.ToArray();

            // set the byte to 0
            byteArray[zeroBytePosition] = 0x30;

            // create valid memory Stream
            return new MemoryStream(byteArray);
        }

        /// <summary>
        /// The general <see href="https://resources.infosecinstitute.com/analyzing-pdf-files-with-pdfstreamdumper/#gref">pdf file format</see> looks like this:
        /// - Header
        /// - Objects
        /// - Cross Reference
        /// - Trailer 
        /// </summary>
        /// <param name="stream">The stream</param>
        private static int ReadStartXRefOffset(Stream stream)
        {
            // skip the first line because it holds the startxref keyword
            ReadLine(stream);     

            // parse the value on the second line to int
            return int.Parse(ReadLine(stream).Trim());
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Only the last BufferSize bytes are searched, or the whole stream if it is shorter. The
        /// search runs from the end backwards, so the last startxref is the one found.
        /// </summary>
        private static bool TrySeekToStartXRefKeyword(Stream input)
        {
            StringBuilder reverseT = new StringBuilder();
            StringBuilder keyword = new StringBuilder(StartXRefKeyword);
            
            // we search the complete file starting from the end
            int bufferSize = (int)Math.Min(input.Length, BufferSize);
            byte[] buffer = new byte[bufferSize];
            input.Seek(-bufferSize, SeekOrigin.End);
            long pos = -1;
            
            // we read the stream to a buffer
            input.Read(buffer, 0, buffer.Length);
            // reverseT holds the up-to-nine characters starting at buffer[i]. Once it equals
            // "startxref", i is the index of its "s".
            for (int i = bufferSize - 1; i >= 0; i--)
            {
                // we collect each character we read from the end of the stream
                reverseT.Insert(0, ((char)buffer[i]).ToString());

                // if we already read more characters than there are in 'startxref' we remove the first one
                if (keyword.Length < reverseT.Length)
                {
                    reverseT.Remove(reverseT.Length - 1, 1);
                }

                // once we reach 'startxref' we remenmber where we are and break
                if (reverseT.Equals(keyword))
                {
                    // Distance from the end of the stream to that "s". Example: a 1024-byte buffer
                    // with a match at i = 1000 gives pos 24, so the seek lands 24 bytes before the
                    // end.
                    pos = bufferSize - i;
                    break;
                }
            }

            if (pos == -1)
            {
                // no 'startxref' found
                return false;
            }

            // seek to the position from the end of the file
            input.Seek(-pos, SeekOrigin.End);
            return true;
        }

        /// <summary>
        /// Accepts LF, CR or CRLF line endings and consumes the terminator without returning it.
        /// Bytes map one-to-one to chars. At end of stream it returns whatever was collected.
        /// </summary>
        private static string ReadLine(Stream stream)
        {
            StringBuilder stringBuilder = new StringBuilder();
            byte b;
            while (!IsEndOfFile(stream) && !IsLineFeed(b = ReadByte(stream)))
            {
                if (!IsCarriageReturn(b))
                {
                    stringBuilder.Append((char)b);
                    continue;
                }
                // A lone CR ends the line and leaves the next byte unread. For CRLF the loop
                // continues and consumes the LF.
                if (!IsEndOfFile(stream) && !IsLineFeed(b = PeekByte(stream)))
                {
                    break;
                }
            }
            return stringBuilder.ToString();
        }

        private static byte PeekByte(Stream stream)
        {
            var b = ReadByte(stream);
            stream.Seek(-1, SeekOrigin.Current);
            return b;
        }

        private static byte ReadByte(Stream stream)
        {
            int nextByte = stream.ReadByte();
            if (nextByte < 0)
            {
                throw new EndOfStreamException();
            }
            return (byte)nextByte;
        }

        private static bool IsEndOfFile(Stream stream)
        {
            return stream.Position >= stream.Length;
        }

        private static bool IsLineFeed(byte b)
        {
            return b == 10;
        }

        private static bool IsCarriageReturn(byte b)
        {
            return b == 13;
        }

        #endregion
    }
}
