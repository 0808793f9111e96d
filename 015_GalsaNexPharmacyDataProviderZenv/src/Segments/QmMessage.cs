/*
 * Holds one inbound message as a list of segment lines and hands out typed segment parsers on
 * demand. The constructor strips the framing, splits on any line ending, then reorders and prunes
 * the lines. Each segment property parses its line on first use and caches the result. Every
 * property except MSH reads the field separator and encoding characters from MSH, so MSH is always
 * parsed before any other segment. A property throws when its segment cannot be found in the
 * pruned list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys.Segments
{
    public class QmMessage
    {
        private readonly string _originalIncomingMessage;
        /// <summary>
        /// Starts equal to the incoming text, but FixSegmentOrder replaces it with the reordered,
        /// CRLF-joined lines.
        /// </summary>
        private string _rawMessage;
        private List<string> _rawSegments;

        private QmMsh _qmMsh;
        public QmMsh MSH
        {
            // Parsed lazily from the first MSH line. QmMsh reads its separator from the line
            // itself, not from arguments.
            get { return _qmMsh ?? (_qmMsh = new QmMsh(_rawSegments.FirstOrDefault(s => s.StartsWith("MSH")))); }
        }

        private QmPid _qmPid;
        public QmPid PID
        {
            get
            {
                // FieldSeparator[0] turns MSH-1 into the char the base splitter needs. A missing
                // PID line makes this getter throw instead of returning null.
                return _qmPid ??
                       (_qmPid = new QmPid(MSH.FieldSeparator[0], MSH.EncodingCharacters.ToCharArray(),
                           _rawSegments.FirstOrDefault(s => s.StartsWith("PID"))));
            }
        }

        private QmPv1 _qmPv1;
        public QmPv1 PV1
        {
            get
            {
                return _qmPv1 ??
                       (_qmPv1 = new QmPv1(MSH.FieldSeparator[0], MSH.EncodingCharacters.ToCharArray(),
                           _rawSegments.FirstOrDefault(s => s.StartsWith("PV1"))));
            }
        }

        private QmOrc _qmOrc;
        public QmOrc ORC
        {
            get
            {
                return _qmOrc ??
                       (_qmOrc = new QmOrc(MSH.FieldSeparator[0], MSH.EncodingCharacters.ToCharArray(),
                           _rawSegments.FirstOrDefault(s => s.StartsWith("ORC"))));
            }
        }

        private QmRxe _qmRxe;
        public QmRxe RXE
        {
            get
            {
                return _qmRxe ??
                       (_qmRxe = new QmRxe(MSH.FieldSeparator[0], MSH.EncodingCharacters.ToCharArray(),
                           _rawSegments.FirstOrDefault(s => s.StartsWith("RXE"))));
            }
        }

        private QmNte _qmNte;
        public QmNte NTE
        {
            get
            {
                return _qmNte ??
                       (_qmNte = new QmNte(MSH.FieldSeparator[0], MSH.EncodingCharacters.ToCharArray(),
                           _rawSegments.FirstOrDefault(s => s.StartsWith("NTE"))));
            }
        }

        private QmRxr _qmRxr;
        public QmRxr RXR
        {
            get
            {
                return _qmRxr ??
                       (_qmRxr = new QmRxr(MSH.FieldSeparator[0], MSH.EncodingCharacters.ToCharArray(),
                           _rawSegments.FirstOrDefault(s => s.StartsWith("RXR"))));
            }
        }

        private QmRxd _qmRxd;
        public QmRxd RXD
        {
            get
            {
                return _qmRxd ??
                       (_qmRxd = new QmRxd(MSH.FieldSeparator[0], MSH.EncodingCharacters.ToCharArray(),
                           _rawSegments.FirstOrDefault(s => s.StartsWith("RXD"))));
            }
        }

        private QmTq1 _qmTq1;
        public QmTq1 TQ1
        {
            get
            {
                return _qmTq1 ??
                       (_qmTq1 = new QmTq1(MSH.FieldSeparator[0], MSH.EncodingCharacters.ToCharArray(),
                           _rawSegments.FirstOrDefault(s => s.StartsWith("TQ1"))));
            }
        }

        private QmAL1 _qmAL1;
        public QmAL1 AL1
        {
            get
            {
                return _qmAL1 ??
                       (_qmAL1 = new QmAL1(MSH.FieldSeparator[0], MSH.EncodingCharacters.ToCharArray(),
                           _rawSegments.FirstOrDefault(s => s.StartsWith("AL1"))));
            }
        }

        private QmDG1 _qmDG1;

        public QmDG1 DG1
        {
            get
            {
                return _qmDG1 ??
                       (_qmDG1 = new QmDG1(MSH.FieldSeparator[0], MSH.EncodingCharacters.ToCharArray(),
                           _rawSegments.FirstOrDefault(s => s.StartsWith("DG1"))));
            }
        }

        public string OriginalIncommingMessage
        {
            get { return _originalIncomingMessage; }
        }

        public string RawMessage
        {
            get { return _rawMessage; }
        }

        public QmMessage(string incomming)
        {
            _originalIncomingMessage = _rawMessage = incomming;

            _rawSegments = new List<string>();
            // The MLLP frame (0x0B before, 0x1C after, as the socket hands the message on) is
            // dropped. Lone CR, CRLF and LF line endings all become one split point. Blank lines
            // are discarded.
            _rawSegments.AddRange(_rawMessage.Replace("\x0B", "").Replace("\x1C", "").Replace("\r\n", "\n").Replace('\r', '\n').Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries));
            // Must run after the split, because it rebuilds both _rawSegments and _rawMessage, and
            // every getter searches the rebuilt list.
            FixSegmentOrder();
        }

        /// <summary>
        /// Keeps at most the first line of each known type, in the fixed order MSH, PID, PV1, AL1,
        /// DG1, ORC, RXR, RXE, NTE, TQ1, RXD. Any other type and any repeat is dropped: input lines
        /// PID, MSH, NTE a, OBX, NTE b become MSH, PID, NTE a.
        /// </summary>
        private void FixSegmentOrder()
        {
            // First three characters of each line, used only to test which types are present. A
            // line shorter than three characters makes Substring throw here.
            var header = _rawSegments.ToList().Select(seg => seg.Substring(0, 3)).ToList();
            var newMessage = new List<string>();

            // MSH and PID are added even when absent, in which case a null entry takes their
            // place.
            newMessage.Add(_rawSegments.FirstOrDefault(s => s.StartsWith("MSH")));
            newMessage.Add(_rawSegments.FirstOrDefault(s => s.StartsWith("PID")));
            if (header.Contains("PV1"))
            {
                newMessage.Add(_rawSegments.FirstOrDefault(s => s.StartsWith("PV1")));
            }
            if (header.Contains("AL1"))
            {
                newMessage.Add(_rawSegments.FirstOrDefault(s => s.StartsWith("AL1")));
            }
            if (header.Contains("DG1"))
            {
                newMessage.Add(_rawSegments.FirstOrDefault(s => s.StartsWith("DG1")));
            }
            if (header.Contains("ORC"))
            {
                newMessage.Add(_rawSegments.FirstOrDefault(s => s.StartsWith("ORC")));
            }
            if (header.Contains("RXR"))
            {
                newMessage.Add(_rawSegments.FirstOrDefault(s => s.StartsWith("RXR")));
            }
            if (header.Contains("RXE"))
            {
                newMessage.Add(_rawSegments.FirstOrDefault(s => s.StartsWith("RXE")));
            }

            if (header.Contains("NTE"))
            {
            	newMessage.Add(_rawSegments.FirstOrDefault(s => s.StartsWith("NTE")));
            }
            if (header.Contains("TQ1"))
            {
                newMessage.Add(_rawSegments.FirstOrDefault(s => s.StartsWith("TQ1")));
            }
            if (header.Contains("RXD"))
            {
                newMessage.Add(_rawSegments.FirstOrDefault(s => s.StartsWith("RXD")));
            }

            _rawSegments.Clear();
            _rawSegments.AddRange(newMessage);
            // RawMessage therefore differs from OriginalIncommingMessage in segment order, line
            // endings, framing bytes and dropped lines.
            _rawMessage = string.Join("\r\n", _rawSegments);
        }

        public string GetRawSegmentByName(string segmentName)
        {
            // Matches the name followed by a literal '|', so it finds lines only when that is the
            // field separator. Returns null when nothing matches.
            return _rawSegments.FirstOrDefault(s => s.StartsWith(segmentName + "|"));
        }

        // MSH: Message Header

        #region MSH Getter Props
        public string MessageType
        {
            get
            {
                // Reading this forces the MSH parse.
                return MSH.MessageType;
            }
        }
        #endregion
    }
}
