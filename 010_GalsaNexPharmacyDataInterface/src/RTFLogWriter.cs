/*
 * Writes the status messages raised by a BaseEngine into an RTF file, with one colored,
 * timestamped line per message. The constructor subscribes to the engine's StatusUpdated event.
 * The file is not opened until the first message arrives: Initialize creates it and writes the RTF
 * header, whose color table comes from DefineColorsRTF, which also fills the status-to-color map
 * that the handler uses. Close writes the brace that ends the header's group, and Dispose
 * unsubscribes before calling Close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DortaRex.GalsaNex.Objects;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;

namespace GalsaNex.Pharmacy.DataInterface
{
    internal class RTFLogWriter : IDisposable
    {
        /// <summary>
        /// Set when the writer is constructed, not when the first message opens the file.
        /// </summary>
        DateTime _startDateTime = DateTime.Now;
        StreamWriter _writer = null;
        BaseEngine _conn = null;
        string _logFile;
        Dictionary<StatusType, int> _fontIndices;
        private object syncLock = new object();

        public RTFLogWriter(string fileName, BaseEngine conn)
        {
            _logFile = fileName;
            Connect(conn);
        }

        internal void Connect(BaseEngine conn)
        {
            _conn = conn;
            // Removing the handler before adding it keeps a repeated Connect on the same engine
            // from subscribing twice.
            _conn.StatusUpdated -= conn_StatusUpdated;
            _conn.StatusUpdated += conn_StatusUpdated;
        }

        internal DateTime StartDateTime
        {
            get { return _startDateTime; }
        }

        void conn_StatusUpdated(BaseEngine sender, string statusMessage, int indentlevel, StatusType statusType)
        {
            try
            {
                if (_writer == null)
                {
                    Initialize();
                }
                // Index 0 is the empty first entry of the RTF color table, so status types without
                // a mapping use the default color.
                int colorIndex = 0;
                if(_fontIndices.ContainsKey(statusType))
                {
                    colorIndex = _fontIndices[statusType];
                }
                // Messages at indent level 5 or deeper are dropped, and each level adds four
                // spaces of padding. For example, "Done" at level 2 is padded to 12 characters, so
                // 8 leading spaces.
                if (indentlevel < 5)
                {
                    WriteLine(DateTime.Now.ToString("[HH:mm:ss]  ") + statusMessage.PadLeft(statusMessage.Length + (indentlevel * 4)), colorIndex);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The null test is repeated inside the lock, so two threads that both saw a null writer
        /// create the file only once.
        /// </summary>
        private void Initialize()
        {
            lock (syncLock)
            {
                if (_writer == null)
                {
                    // Passing false overwrites any existing file at this path instead of appending
                    // to it.
                    _writer = new StreamWriter(_logFile, false);
                    string colors = DefineColorsRTF();
                    _writer.WriteLine(@"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fnil\fcharset0 Courier New;}}" + colors);
                }
            }
        }

        private void WriteLine(string line, int colorNumber)
        {
            // Backslashes are doubled so message text cannot start RTF control words; braces are
            // escaped so message text cannot open or close RTF groups.
            string formattedLine = @"\fs18" + @"\cf" + colorNumber + " " + line.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}") + @" \par" + "\r\n";
            _writer.WriteLine(formattedLine);
        }

        private string DefineColorsRTF()
        {
            List<Color> colorList = new List<Color>();
            // Rebuilt on every call, so the indices always match the color table returned with
            // them.
            _fontIndices = new Dictionary<StatusType,int>();

            _fontIndices.Add(StatusType.Critical, 1);
            colorList.Add(Color.DarkRed);
            _fontIndices.Add(StatusType.Error, 2);
            colorList.Add(Color.Red);
            _fontIndices.Add(StatusType.Important, 3);
            colorList.Add(Color.Black);
            _fontIndices.Add(StatusType.Warning, 4);
            colorList.Add(Color.Black);
            _fontIndices.Add(StatusType.UpdateNotes, 5);
            colorList.Add(Color.DarkGreen);
            _fontIndices.Add(StatusType.Informational, 6);
            colorList.Add(Color.DarkGray);
            _fontIndices.Add(StatusType.Debug, 7);
            colorList.Add(Color.Gray);
            _fontIndices.Add(StatusType.Summary, 8);
            colorList.Add(Color.Gray);


            List<string> RTFcolorList = new List<string>();
            for (int i = 0; i < colorList.Count; i++)
            {
                Color c = colorList[i];
                // Each color becomes an RTF triple, e.g. Color.Red gives "\red255\green0\blue0".
                string RTFcolorString = string.Format(@"\red{0}\green{1}\blue{2}", c.R, c.G, c.B);
                RTFcolorList.Add(RTFcolorString);
            }

            // The leading ";" makes entry 0 empty, so the colors added above take indices 1 to 8
            // in list order, matching _fontIndices.
            return @"{\colortbl ;" + string.Join(";", RTFcolorList.ToArray()) + ";}";
        }


        public void Flush()
        {
            if (_writer != null)
                _writer.Flush();

        }
        public void Close()
        {
            if (_writer != null)
            {
                // Closes the "{\rtf1" group opened by the header. Without it the file is not
                // complete RTF.
                _writer.WriteLine("}");
                _writer.Flush();
                _writer.Close();
                _writer.Dispose();
                _writer = null;
            }
        }

        public void Dispose()
        {
            if (_conn != null)
            {
                _conn.StatusUpdated -= conn_StatusUpdated;
                _conn = null;
            }
            Close();
        }
    }
}
