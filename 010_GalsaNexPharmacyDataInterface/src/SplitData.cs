/*
 * Wraps one Split XML node, exposing its fields as typed properties and validating them. Every
 * property reads or writes the node through the base class helpers, so the XML is the only store
 * of these values. Validation records errors for a missing sequence number, unique id or
 * instructions. It also passes Instructions with a limit of 500 to CheckAndTruncateStrings at
 * warning level. The schedule list under the node is wrapped on first access and then cached.
 */
using System;
using System.Xml;
using DortaRex.GalsaNex.Core;

namespace GalsaNex.Pharmacy.DataInterface
{
    public class SplitData : DataItemBase
    {
        /// <summary>
        /// Cache for Schedules; it stays null until first read.
        /// </summary>
        private ScheduleDataList _schedules;

        public SplitData(XmlNode schedNode) : base(schedNode, null)
        {
        }

        protected override void OnValidate()
        {
            if (!SeqNo.HasValue)
                ValidationIssues.AddIssue(ValidationIssueLevel.Error, "No Sequence Number for Split");

            // If SeqNo is also missing, the null int? prints as empty, so the message ends in
            // "Split #".
            if (String.IsNullOrEmpty(UniqueId))
                ValidationIssues.AddIssue(ValidationIssueLevel.Error, "UniqueId not specified for Split #" + SeqNo.ToString());

            if (String.IsNullOrEmpty(Instructions))
                ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Instructions not specified for Split #" + SeqNo.ToString());

            CheckAndTruncateStrings(ValidationIssueLevel.Warning,
                                    "Instructions", 500);
        }

        public SplitData Clone()
        {
            // The copy wraps a cloned node, so edits to it leave this split's XML untouched; its
            // schedule cache starts empty.
            return new SplitData(Node.Clone());
        }


        public bool IsPRN
        {
            get { return GetPropertyBool("IsPRN", false); }
            set { SetPropertyBool("IsPRN", value); }
        }

        public DateTime? StartDate
        {
            get { return GetPropertyDateTime("StartDate", null); }
            set { SetPropertyDateTime("StartDate", value); }
        }

        public DateTime? EndDate
        {
            get { return GetPropertyDateTime("EndDate", null); }
            set { SetPropertyDateTime("EndDate", value); }
        }

        public int? SeqNo
        {
            get { return GetPropertyInt("SeqNo", null); }
            set { SetProperty("SeqNo", value); }
        }

        public string UniqueId
        {
            get { return GetPropertyString("UniqueId", null); }
            set { SetProperty("UniqueId", value); }
        }

        public string Instructions
        {
            get { return GetPropertyString("Instructions", null); }
            set { SetProperty("Instructions", value); }
        }

        public string InstructionNote
        {
            get { return GetPropertyString("InstructionNote", null); }
            set { SetProperty("InstructionNote", value); }
        }

        public string FullInstructions
        {
            get
            {
                // For example, "Take 1" with note "With food" gives "Take 1\r\nWith food"; a blank
                // note adds nothing.
                return Instructions + (string.IsNullOrWhiteSpace(InstructionNote) ? "" : "\r\n" + InstructionNote);
            }
        }

        public ScheduleDataList Schedules
        {
            get 
            {
                if (_schedules == null)
                {
                    // Read only once, so a later replacement of the AdminScheduleList node is not
                    // reflected in the cached list.
                    XmlNode schedListNode = XMLUtil.GetChildNode(_node, "AdminScheduleList", true);
                    _schedules = new ScheduleDataList(schedListNode);
                }

                return _schedules; 
            }
        }

    }
}
