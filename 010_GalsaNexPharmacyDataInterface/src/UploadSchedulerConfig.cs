using System;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// ChildNode of ConfigXml column in config.Application Table
    /// </summary>
    public class UploadSchedulerConfig
    {
        #region " Data Members "

        //Schedule Types.
        private const string SCHED_EVERY_30MIN = "Every 30 Minutes";
        /// <summary>
        /// Each schedule name maps to a fixed span in _setScheduleType, and setters compare names
        /// case-sensitively, so renaming a constant orphans values already stored in XML.
        /// </summary>
        private const string SCHED_EVERY_HOUR = "Every Hour";
        private const string SCHED_EVERY_2HOURS = "Every 2 Hours";
        private const string SCHED_EVERY_4HOURS = "Every 4 Hours";
        private const string SCHED_EVERY_6HOURS = "Every 6 Hours";
        private const string SCHED_EVERY_DAY = "Every Day";
        private const string SCHED_NEVER = "Never";
        private const string CONFIG_CATEGORY = "UploadScheduler";
        /// <summary>
        /// The root UploadScheduler element; every property reads and writes its child nodes
        /// directly, so all edits land in this node.
        /// </summary>
        private XmlNode _node;
        /// <summary>
        /// Snapshot of the XML taken at the last load or MarkAsSaved; IsDirty compares against it.
        /// </summary>
        private string _origXml;
        /// <summary>
        /// Version at the last load or MarkAsSaved; SetNodeValue bumps Version only while it still
        /// equals this, so a run of edits raises it by one, not once per edit.
        /// </summary>
        private int _origVersion;

        #endregion
        #region " Events "

        /// <summary>
        /// Raised after every setter that actually changes a value; writing a value equal to the
        /// current one raises nothing.
        /// </summary>
        public event EventHandler Changed;

        #endregion
        #region " Constructors"

        public UploadSchedulerConfig(string rawXml)
        {
            //Parse given xml string to create config values.
            this.ReplaceXml(rawXml);
        }
        public UploadSchedulerConfig(XmlNode configNode)
        {
            //Schedule Record
            this.ReplaceNode(configNode);
        }
        #endregion
        #region " Public Properties "

        internal void ReplaceNode(XmlNode newNode)
        {
            this._node = newNode;
            _origXml = _node.OuterXml;
            // Read after _node is assigned, because Version reads the attribute from the new node.
            _origVersion = this.Version;
        }

        internal void ReplaceXml(string rawXml)
        {
            XmlDocument xml = new XmlDocument();
            // Null or empty input yields an empty UploadScheduler element, so every property falls
            // back to its default.
            if (string.IsNullOrEmpty(rawXml) == true)
            {
                xml.LoadXml("<UploadScheduler/>");
            }
            else
            {
                xml.LoadXml(rawXml);
            }
            // Searches the whole document, so the element may be nested inside a larger config; if
            // it is absent the node is null and ReplaceNode throws.
            this.ReplaceNode(xml.SelectSingleNode("//UploadScheduler"));
        }
        public bool IsDirty
        {
            get
            {
                // Changing a value and then setting it back leaves this false again, although
                // Version stays bumped.
                return (_origXml != this._node.OuterXml);
            }
        }
        #region " XML properties "

        public DateTime StartTime_Valid
        {
            // The stored text is a time of day only, so Parse puts it on today's date; callers use
            // just TimeOfDay.
            get { return DateTime.Parse(XMLUtil.GetNodeValue(this._node, "StartTime_Valid", "8:00")); }
            set { this.SetNodeValue("StartTime_Valid", value.ToString("HH:mm")); }
        }
        public DateTime EndTime_Valid
        {
            get { return DateTime.Parse(XMLUtil.GetNodeValue(this._node, "EndTime_Valid", "18:00")); }
            set { this.SetNodeValue("EndTime_Valid", value.ToString("HH:mm")); }
        }
        public int ContactId
        {
            get { return int.Parse(XMLUtil.GetNodeValue(this._node, "ContactId", "0")); }
            set { this.SetNodeValue("ContactId", value.ToString()); }
        }
        public int ThreadCount
        {
            get { return int.Parse(XMLUtil.GetNodeValue(this._node, "ThreadCount", "0")); }
            set { this.SetNodeValue("ThreadCount", value.ToString()); }
        }
        public string ScheduleType_Valid
        {
            get { return XMLUtil.GetNodeValue(this._node, "ScheduleType_Valid", SCHED_NEVER); }
            set { this._setScheduleType("ScheduleType_Valid", value); }
        }
        public DateTime StartTime_All
        {
            get { return DateTime.Parse(XMLUtil.GetNodeValue(this._node, "StartTime_All", "8:00")); }
            set { this.SetNodeValue("StartTime_All", value.ToString("HH:mm")); }
        }
        public DateTime EndTime_All
        {
            get { return DateTime.Parse(XMLUtil.GetNodeValue(this._node, "EndTime_All", "18:00")); }
            set { this.SetNodeValue("EndTime_All", value.ToString("HH:mm")); }
        }
        public string ScheduleType_All
        {
            get { return XMLUtil.GetNodeValue(this._node, "ScheduleType_All", SCHED_NEVER); }
            set { this._setScheduleType("ScheduleType_All", value); }
        }
        public DateTime LastRunEndTime
        {
            get
            {
                // With no node, the default is DateTime.MinValue formatted in the current culture
                // and parsed back, so the missing case relies on a round trip in the same culture.
                return DateTime.Parse(
                    XMLUtil.GetNodeValue(this._node, "LastRunEndTime", DateTime.MinValue.ToString()));
            }
            // Written in a fixed sortable form so it parses the same way under any culture.
            set { this.SetNodeValue("LastRunEndTime", value.ToString("yyyy-MM-dd HH:mm:ss")); }
        }
        public DateTime LastRunStartTime
        {
            get
            {
                return DateTime.Parse(
                    XMLUtil.GetNodeValue(this._node, "LastRunStartTime", DateTime.MinValue.ToString()));
            }
            set { this.SetNodeValue("LastRunStartTime", value.ToString("yyyy-MM-dd HH:mm:ss")); }
        }
        public string LogFolder
        {
            get { return XMLUtil.GetNodeValue(this._node, "LogFolder", ""); }
            set { this.SetNodeValue("LogFolder", value); }
        }
        public int Version
        {
            get { return int.Parse(XMLUtil.GetAttribute(this._node, "Version", "0")); }
            set { XMLUtil.SetAttribute(this._node, "Version", value.ToString()); }
        }

        public DateTime NextRunTime_Valid
        {
            get
            {
                // This reads the _TimeSpan node that _setScheduleType writes, not the schedule
                // name; a missing node gives zero, which CalcNextRunTime treats as not scheduled.
                TimeSpan span = TimeSpan.Parse(XMLUtil.GetNodeValue(this._node, "ScheduleType_Valid_TimeSpan", "00:00"));
                return UploadSchedulerConfig.CalcNextRunTime(this.LastRunStartTime, this.StartTime_Valid, this.EndTime_Valid, span);
            }
        }

        public DateTime NextRunTime_All
        {
            get
            {
                TimeSpan span = TimeSpan.Parse(XMLUtil.GetNodeValue(this._node, "ScheduleType_All_TimeSpan", "00:00"));
                return UploadSchedulerConfig.CalcNextRunTime(this.LastRunStartTime, this.StartTime_All, this.EndTime_All, span);
            }
        }

        /// <summary>
        /// Given a startTime and an endTime (for which we only use the time portion, not the date portion), and a starting last date/time, and an increment of time span, calcluate the next date/time the process should execute.
        /// </summary>
        /// <param name="lastDateTime">Last running Date Time : will run on next time increment after this</param>
        /// <param name="startTime">The Hour/Min - also used as a reset time</param>
        /// <param name="endTime">The latest time of day in any execution</param>
        /// <param name="span">time Span increment between each execution</param>
        /// <returns>Next execution time.  DateTime.MaxValue if not scheduled</returns>
        public static DateTime CalcNextRunTime(DateTime lastDateTime, DateTime startTime, DateTime endTime, TimeSpan span)
        {
            // A zero span means Never and would also loop forever below, so it returns MaxValue
            // first.
            if (span.Ticks == 0)
            {
                return DateTime.MaxValue;
            }
            DateTime next;
            DateTime now = DateTime.Today;
            // The walk always starts from today's start time, whatever date lastDateTime has;
            // example: start 8:00, span 2h, last run 11:30 gives 12:00.
            next = now.Add(startTime.TimeOfDay);
            // If lastDateTime is several days back, the loop ends at once and returns today's
            // start time, even if that is already past.
            while (next < lastDateTime)
            {
                next = next.Add(span);
            }
            // Only the time of day is compared, so a step that crosses midnight (e.g. 23:00 + 2h =
            // 1:00) is caught by falling before the start time.
            if (next.TimeOfDay > endTime.TimeOfDay || next.TimeOfDay < startTime.TimeOfDay)
            {
                now = DateTime.Today;
                now = now.AddDays(1);
                now = now.Date;
                // Past the end of the window the next run is tomorrow at the start time, not the
                // next span step.
                return now.Add(startTime.TimeOfDay);
            }
            else
            {
                return next;
            }
        }

        #endregion
        #region " Readonly Properties "

        /// <summary>
        /// Display order for choosing a schedule; each entry must stay a case accepted by
        /// _setScheduleType.
        /// </summary>
        public string[] ScheduleOptionList
        {
            get
            {
                return new string[]{
                        SCHED_EVERY_30MIN,
                        SCHED_EVERY_HOUR,
                        SCHED_EVERY_2HOURS,
                        SCHED_EVERY_4HOURS,
                        SCHED_EVERY_6HOURS,
                        SCHED_EVERY_DAY,
                        SCHED_NEVER};
            }
        }
        #endregion
        #region " Utility functions "

        /// <summary>
        /// Given a valid schedule type, set the corresponding TimeSpan value for one of the two schedule fields.
        /// </summary>
        /// <param name="valueName">Either ScheduleType_All or ScheduleType_Valid</param>
        /// <param name="schedType">One of this class's const SCHED_ values.  Case-sensitive</param>
        private void _setScheduleType(string valueName, string schedType)
        {
            string schedSpan = null;
            switch (schedType)
            {
                case SCHED_EVERY_HOUR:
                    schedSpan = new TimeSpan(1, 0, 0).ToString();
                    break;
                case SCHED_EVERY_2HOURS:
                    schedSpan = new TimeSpan(2, 0, 0).ToString();
                    break;
                case SCHED_EVERY_4HOURS:
                    schedSpan = new TimeSpan(4, 0, 0).ToString();
                    break;
                case SCHED_EVERY_6HOURS:
                    schedSpan = new TimeSpan(6, 0, 0).ToString();
                    break;
                case SCHED_EVERY_DAY:
                    schedSpan = new TimeSpan(1, 0, 0, 0).ToString();
                    break;
                case SCHED_EVERY_30MIN:
                    schedSpan = new TimeSpan(0, 30, 0).ToString();
                    break;
                case SCHED_NEVER:
                    schedSpan = new TimeSpan(0).ToString();
                    break;
                default:
                    // An unknown name throws before anything is written, so the name and its span
                    // node never go out of step.
                    throw new ArgumentException("Unrecognized Schedule Interval");
            }
            // The name and its span are written as two changes, so Changed can fire twice for one
            // assignment.
            this.SetNodeValue(valueName, schedType);
            this.SetNodeValue(valueName + "_TimeSpan", schedSpan);
        }
        private void SetNodeValue(string propertyName, string newValue)
        {
            // A missing node reads as null, so the first write of any value, even an empty one,
            // counts as a change.
            if (XMLUtil.GetNodeValue(this._node, propertyName, null) != newValue)
            {
                XMLUtil.SetNodeValue(this._node, propertyName, newValue, true);
                // Bumps Version only once between saves; MarkAsSaved resets the baseline so the
                // next edit bumps it again.
                if (this.Version == this._origVersion)
                {
                    this.Version++;
                }
                if (this.Changed != null)
                {
                    this.Changed(this, new EventArgs());
                }
            }
        }
        #endregion
        public string ToXmlString()
        {
            return this._node.OuterXml;
        }

        /// <summary>
        /// Call after calling Save
        /// </summary>
        public void MarkAsSaved()
        {
            // Resets the version baseline and the XML snapshot, so IsDirty is false after a save.
            this._origVersion = this.Version;
            this._origXml = this._node.OuterXml;
        }
        #endregion
    }
}
