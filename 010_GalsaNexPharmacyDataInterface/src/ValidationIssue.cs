using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// One problem found in the pharmacy data, held as a ValidationIssue element with its Level,
    /// Text and, when the pharmacy sent it, FromVendor = "Y".
    /// </summary>
    public class ValidationIssue : XMLDataClass
    {
        public ValidationIssue(XmlNode issueNode)
            : base(issueNode)
        {
        }

        public XmlNode Node { get { return _node; } }

        public ValidationIssueLevel Level
        {
            get
            {
                ValidationIssueLevel level;
                // An unknown or missing level reads as None.
                return Enum.TryParse(GetPropertyString("Level", ""), out level) ? level : ValidationIssueLevel.None;
            }
            set { SetProperty("Level", value.ToString()); }
        }

        public string Text
        {
            get { return GetPropertyString("Text", ""); }
            set { SetProperty("Text", value); }
        }

        /// <summary>
        /// Set by Command.MarkValidationIssuesAsVendorSupplied for issues that came in with the data.
        /// </summary>
        public bool SuppliedByVendor
        {
            get { return GetPropertyBool("FromVendor", false); }
            set { SetPropertyBool("FromVendor", value); }
        }

        /// <summary>
        /// Two issues are the same when level and text match, so a list can drop repeats.
        /// </summary>
        public override bool Equals(object obj)
        {
            ValidationIssue other = obj as ValidationIssue;
            return other != null && other.Level == this.Level && other.Text == this.Text;
        }

        public override int GetHashCode()
        {
            return (Level.ToString() + "|" + Text).GetHashCode();
        }

        public override string ToString()
        {
            return Level.ToString() + ": " + Text;
        }
    }

    /// <summary>
    /// The issues of one record, kept in its ValidationIssueList element. Level is the most severe
    /// issue held; AllIssues adds the issues of the records nested below (splits, schedules).
    /// </summary>
    public class ValidationIssueList : IEnumerable<ValidationIssue>
    {
        private XmlNode _listNode;
        private List<ValidationIssue> _issues = new List<ValidationIssue>();

        public ValidationIssueList(XmlNode listNode)
        {
            _listNode = listNode;
            foreach (XmlNode node in listNode.SelectNodes("ValidationIssue"))
            {
                _issues.Add(new ValidationIssue(node));
            }
        }

        private ValidationIssueList(IEnumerable<ValidationIssue> issues, XmlNode listNode)
        {
            _listNode = listNode;
            _issues.AddRange(issues);
        }

        public int Count { get { return _issues.Count; } }

        public ValidationIssueLevel Level
        {
            get { return _issues.Count == 0 ? ValidationIssueLevel.None : _issues.Max(i => i.Level); }
        }

        /// <summary>
        /// This list's issues together with every issue in the XML below the record that owns the
        /// list; a list not attached to a record gives its own issues only.
        /// </summary>
        public ValidationIssueList AllIssues
        {
            get
            {
                List<ValidationIssue> all = new List<ValidationIssue>(_issues);
                XmlNode owner = _listNode.ParentNode;
                if (owner != null)
                {
                    foreach (XmlNode node in owner.SelectNodes(".//ValidationIssue"))
                    {
                        if (!all.Any(i => i.Node == node))
                            all.Add(new ValidationIssue(node));
                    }
                }
                return new ValidationIssueList(all, _listNode);
            }
        }

        public ValidationIssue AddIssue(ValidationIssueLevel level, string text)
        {
            // A record validated again (the import validates each order twice) keeps one copy of an issue.
            ValidationIssue held = _issues.FirstOrDefault(i => i.Level == level && i.Text == text);
            if (held != null) return held;
            XmlNode node = XMLUtil.AppendChildNode(_listNode, "ValidationIssue");
            ValidationIssue issue = new ValidationIssue(node) { Level = level, Text = text };
            _issues.Add(issue);
            return issue;
        }

        /// <summary>
        /// Adds a copy of an issue (it may belong to another record's list).
        /// </summary>
        public void Add(ValidationIssue issue)
        {
            AddIssue(issue.Level, issue.Text).SuppliedByVendor = issue.SuppliedByVendor;
        }

        public bool Contains(ValidationIssue issue)
        {
            return _issues.Contains(issue);
        }

        public void Clear()
        {
            foreach (ValidationIssue issue in _issues)
            {
                if (issue.Node.ParentNode != null)
                    issue.Node.ParentNode.RemoveChild(issue.Node);
            }
            _issues.Clear();
        }

        /// <summary>
        /// Issues of the given level or more severe, as "Level: text" joined by "; ".
        /// </summary>
        public string ToString(ValidationIssueLevel minLevel)
        {
            return String.Join("; ", _issues.Where(i => i.Level >= minLevel).Select(i => i.ToString()).ToArray());
        }

        public override string ToString()
        {
            return ToString(ValidationIssueLevel.None);
        }

        public IEnumerator<ValidationIssue> GetEnumerator()
        {
            return _issues.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
