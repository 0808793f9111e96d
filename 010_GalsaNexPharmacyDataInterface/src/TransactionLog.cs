/*
 * Records patient and order transactions as one tab-separated line each, in text files in an
 * ImportLog folder under the application directory, and reads them back for a date range.
 * LogPatientTx and LogOrderTx fold the error text into the details and call LogTx. LogTx builds a
 * TransactionLogEntry, appends its text form to the current file, and moves to a new file name
 * after the file passes 4 MB. Each file name carries a yyyyMMddHHmm stamp; GetEntries uses it to
 * order the files and pick which ones to scan, and AppendEntries parses each line back into an
 * entry. TransactionLogEntry turns CR, LF and TAB into placeholders so that each entry stays on a
 * single line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using DortaRex.GalsaNex.Core;
using GalsaNex.Pharmacy.DataInterface.ServiceCommands;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface
{
    public class TransactionLog
    {
        static string _logDir;
        const string LOG_FILE_PREFIX = "TRANSACTIONS_";
        const int MAX_LOG_SIZE_KB = 4096; //4mb

        /// <summary>
        /// Shared by all LogTx calls. Null means the next call chooses a new file name from the
        /// current minute.
        /// </summary>
        static string _currentLogFile;

        static TransactionLog()
        {
            _logDir = Path.Combine(DortaRex.GalsaNex.Core.AppConfig.ApplicationDirectory, "ImportLog");
            if (!Directory.Exists(_logDir))
            {
                try
                {
                    // A failure here is swallowed, so the error only surfaces when a log file is
                    // written or listed.
                    Directory.CreateDirectory(_logDir);
                }
                catch (Exception)
                {                    
                }
            }
        }

        public static void LogPatientTx(DateTime startTime, bool success, string patientId, string Title, string error, string Details)
        {
            // A non-empty error becomes "Error: <text>\r\n" ahead of Details; the line break is
            // encoded later by EncodeText.
            LogTx(startTime, "PATIENT", success, patientId, Title, ((String.IsNullOrEmpty(error) ? "" : "Error: " + error + "\r\n") + Details));
        }
        public static void LogOrderTx(DateTime startTime, bool success, string orderId, string Title, string error, string Details)
        {
            LogTx(startTime, "ORDER", success, orderId, Title, ((String.IsNullOrEmpty(error) ? "" : "Error: " + error + "\r\n") + Details));
        }

        private static void LogTx(DateTime startTime, string txType, bool success, string RecordId, string Title, string Details)
        {
            TransactionLogEntry e = new TransactionLogEntry(startTime, txType, success, RecordId, Title, Details);
            if (_currentLogFile == null)
            {
                // A new name taken in the same minute as the previous file gives the same name
                // again.
                _currentLogFile = Path.Combine(_logDir, LOG_FILE_PREFIX + DateTime.Now.ToString("yyyyMMddHHmm") + ".log");
            }

            ActivityLog.AppendToLog(_currentLogFile, e.ToString(), 2);

            FileInfo f = new FileInfo(_currentLogFile);
            // 4096 * 1024 = 4,194,304 bytes. The size is checked after the write, so a file can
            // pass the limit by one entry before the next call starts a new name.
            if (f.Exists && f.Length > (MAX_LOG_SIZE_KB * 1024))
            {
                _currentLogFile = null;
            }
        }

        

        public static TransactionLogEntry[] GetEntries(GetTransactionLogCommand cmd)
        {

            SortedList<DateTime, string> logFiles = new SortedList<DateTime, string>();
            foreach (string f in Directory.GetFiles(_logDir, LOG_FILE_PREFIX + "*.log"))
            {
                // Takes the 12 characters after "TRANSACTIONS_", i.e. the yyyyMMddHHmm stamp, and
                // rearranges them as "yyyy-MM-dd HH:mm" so that DateTime.Parse can read them.
                string datetimeSubstring = new FileInfo(f).Name.Substring(LOG_FILE_PREFIX.Length, 12);
                DateTime logDate = DateTime.Parse(string.Format("{0}-{1}-{2} {3}:{4}",
                    datetimeSubstring.Substring(0, 4),
                    datetimeSubstring.Substring(4, 2),
                    datetimeSubstring.Substring(6, 2),
                    datetimeSubstring.Substring(8, 2),
                    datetimeSubstring.Substring(10, 2)));
                // SortedList keeps the files in order of their start time. Add throws
                // ArgumentException if two files have the same stamp.
                logFiles.Add(logDate, f);
            }


            List<TransactionLogEntry> entries = new List<TransactionLogEntry>();

            if (logFiles.Count > 0)
            {
                // Walks back from the newest file to the last one that started at or before
                // StartDate, because that file can still hold later entries. For example, with
                // files at 08:00, 10:00 and 12:00 and a StartDate of 11:00, start moves from 2 to
                // 1, so the 10:00 file is read first.
                int start = logFiles.Count -1;

                while (logFiles.Keys[start] > cmd.StartDate && start > 0)
                {
                    start--;
                }

                for (int i = start; i < logFiles.Count; i++)
                {
                    //quit if file date is at or past the end of range.
                    if (logFiles.Keys[i] >= cmd.EndDate)
                        break;

                    // Files are read oldest first, so entries come back in file order.
                    // AppendEntries applies the exact time filter.
                    AppendEntries(ref entries, logFiles.Values[i], cmd); 
                }
            }

            return entries.ToArray();
        }

        private static void AppendEntries(ref List<TransactionLogEntry> entries, string fileName, GetTransactionLogCommand cmd)
        {
            using(StreamReader r = new StreamReader(fileName))
            {
                while (!r.EndOfStream)
                {
                    string line = r.ReadLine();
                    if (line.Length > 20) // just take a guess that any line longer than 20 chars is valid
                    {
                        TransactionLogEntry e = new TransactionLogEntry(line);
                        // Both bounds are exclusive, so an entry whose EndTime equals StartDate or
                        // EndDate is left out.
                        if ((e.EndTime > cmd.StartDate) && (e.EndTime < cmd.EndDate))
                        {
                            entries.Add(e);
                        }
                    }
                }
            }
        }
       
    }

    public class TransactionLogEntry
    {
        public TransactionLogEntry(DateTime startTime, string txType, bool success, string recordId, string title, string details)
        {
            StartTime = startTime;
            // EndTime is the moment the entry is built, which for LogTx is when the transaction is
            // logged.
            EndTime = DateTime.Now;
            LogType = txType;
            Success = success;
            RecordId = recordId;
            Title = title;
            Details = details;
        }

        public TransactionLogEntry(string rawLog)
        {
            // The column order matches ToString. The seven fields are separated by tabs, which
            // EncodeText keeps out of Title and Details.
            string[] elements = rawLog.Split('\t');
            StartTime = DateTime.Parse(elements[0]);
            EndTime = DateTime.Parse(elements[1]);
            LogType = elements[2];
            Success = bool.Parse(elements[3]);
            RecordId = elements[4];
            Title = DecodeText(elements[5]);
            Details = DecodeText(elements[6]);
        }
        public TransactionLogEntry(XmlNode node)
        {            
            // Missing elements fall back to 1900-01-01 for the times, True for Success, and empty
            // strings elsewhere.
            StartTime = DateTime.Parse(XMLUtil.GetNodeValue(node, "StartTime", "1900-01-01"));
            EndTime = DateTime.Parse(XMLUtil.GetNodeValue(node, "EndTime", "1900-01-01"));
            LogType = XMLUtil.GetNodeValue(node, "Type", "");
            Success = bool.Parse(XMLUtil.GetNodeValue(node, "Success", "True"));
            RecordId = XMLUtil.GetNodeValue(node, "RecordId", "");
            Title = XMLUtil.GetNodeValue(node, "Title", "");
            Details = XMLUtil.GetNodeValue(node, "Details", "");
        }

        public void ToXml(System.Xml.XmlNode node)
        {
            XMLUtil.SetNodeValue(node, "StartTime", StartTime.ToString("yyyy-MM-dd HH:mm:ss"));
            XMLUtil.SetNodeValue(node, "EndTime", EndTime.ToString("yyyy-MM-dd HH:mm:ss"));
            XMLUtil.SetNodeValue(node, "Type", LogType);
            XMLUtil.SetNodeValue(node, "Success", Success.ToString());
            XMLUtil.SetNodeValue(node, "RecordId", RecordId);
            XMLUtil.SetNodeValue(node, "Title", Title);
            XMLUtil.SetNodeValue(node, "Details", Details);
        }

        public override string ToString()
        {
            // Only Title and Details are encoded. The other fields are written as they are.
            return string.Join("\t", new string[]{
                StartTime.ToString("yyyy-MM-dd HH:mm:ss"),
                EndTime.ToString("yyyy-MM-dd HH:mm:ss"),
                LogType,
                Success.ToString(),
                RecordId,
                EncodeText(Title),
                EncodeText(Details)});
        }

        private string EncodeText(string rawString)
        {
            // A null or empty value is returned unchanged. Otherwise, for example, "a\r\n\tb"
            // becomes "a<<CR>><<LF>><<TAB>>b".
            if (!string.IsNullOrEmpty(rawString))
            {
                if (rawString.IndexOf('\r') >= 0)
                    rawString = rawString.Replace("\r", "<<CR>>");

                if (rawString.IndexOf('\n') >= 0)
                    rawString = rawString.Replace("\n", "<<LF>>");

                if (rawString.IndexOf('\t') >= 0)
                    rawString = rawString.Replace("\t", "<<TAB>>");
            }
            return rawString;
        }
        private string DecodeText(string rawString)
        {
            // Reverses EncodeText so that multi-line titles and details come back with their
            // original line breaks and tabs.
            if (rawString.IndexOf("<<CR>>") >= 0)
                rawString = rawString.Replace("<<CR>>", "\r");

            if (rawString.IndexOf("<<LF>>") >= 0)
                rawString = rawString.Replace("<<LF>>", "\n");

            if (rawString.IndexOf("<<TAB>>") >= 0)
                rawString = rawString.Replace("<<TAB>>", "\t");

            return rawString;
        }

        public DateTime StartTime { get; private set; }
        public DateTime EndTime { get; private set; }
        public bool Success { get; private set; }
        public string RecordId { get; private set; }
        public string Title { get; private set; }
        public string Details { get; private set; }
        public string LogType { get; private set; }
    }
}
