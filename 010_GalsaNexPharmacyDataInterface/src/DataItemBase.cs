/*
 * Wraps an XML node as a data item that can check itself and record problems in a child
 * ValidationIssueList element. Each subclass supplies OnValidate, which calls
 * CheckForMissingValues and CheckAndTruncateStrings or adds issues directly. Validate runs
 * OnValidate and compares the list's Level with Error. The issue list is created lazily from the
 * node and cached in a field, so ClearValidationIssues has to drop both the XML element and the
 * cache. When _validationDisabled is set, Validate passes at once and a newly built issue list
 * stays detached from the node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface
{
    public class DataItemBase : XMLDataClass
    {
        /// <summary>
        /// Name of the property whose value serves as Key; null means the item has no natural key.
        /// </summary>
        private string _keyField;
        private ValidationIssueList _validationList;
        /// <summary>
        /// Set by subclasses. It makes Validate return true without running OnValidate and keeps a
        /// newly built issue list out of the XML.
        /// </summary>
        protected bool _validationDisabled;
        
        protected DataItemBase(XmlNode itemNode, string keyField)
            : base(itemNode)
        {
            this._keyField = keyField;
        }

        public XmlNode Node { get { return this._node;} }

        public string Key
        {
            get
            {
                if (_keyField == null)
                {
                    // Without a key field, the item's hash code is used as its key.
                    return this.GetHashCode().ToString();
                }
                else
                {
                    return this.GetPropertyString(_keyField);
                }

            }
        }

        public virtual ValidationIssueList ValidationIssues
        {
            get
            {
                // Create a new ValidationIssueList node if it doesn't already exists
                if (this._validationList == null)
                {
                    // An existing list element in the node is reused, so issues already present in
                    // the loaded XML are kept.
                    if (this._node.SelectSingleNode("ValidationIssueList") != null)
                    {
                        this._validationList = new ValidationIssueList(this._node.SelectSingleNode("ValidationIssueList"));
                    }
                    else
                    {
                        XmlNode listNode = this._node.OwnerDocument.CreateElement("ValidationIssueList");
                        _validationList = new ValidationIssueList(listNode);

                        // Only attach the list to the node when validation is enabled.
                        if (!_validationDisabled)
                        {
                            // When validation is disabled this is skipped: issues still collect in
                            // memory but are never written into the item's XML.
                            this._node.AppendChild(listNode);
                        }
                    }
                }
                return this._validationList;
            }
        }

        public void ClearValidationIssues()
        {
            XmlNode listNode = this._node.SelectSingleNode("ValidationIssueList");
            if (listNode != null)
            {
                listNode.ParentNode.RemoveChild(listNode);
            }
            // Resetting the cache makes the next ValidationIssues read build a fresh, empty list.
            _validationList = null;
        }

        public bool Validate()
        {
            if (_validationDisabled)
            {
                return true;
            }

            this.OnValidate();

            // OnValidate appends to the existing list, so issues from earlier runs still count
            // here unless ClearValidationIssues was called first.
            return this.ValidationIssues.Level < ValidationIssueLevel.Error;
        }

        /// <summary>
        /// Arguments come in triples of name, value and empty value. A property counts as missing
        /// when its value is null or equals the empty value. For example, ("FirstName", "", "")
        /// marks FirstName as missing, but ("FirstName", "Ann", "") does not. All missing names go
        /// into one issue at the given level.
        /// </summary>
        internal void CheckForMissingValues(ValidationIssueLevel level, params object[] propertyTriples)
        {
            List<string> propNameList = new List<string>();
            
            for (int i = 0; i < propertyTriples.Length; i += 3)
            {
                // object.Equals compares the boxed values by value, so "" against "" or 0 against
                // 0 counts as a match.
                if (propertyTriples[i + 1] == null || object.Equals(propertyTriples[i + 1], propertyTriples[i + 2]))
                {
                    propNameList.Add((string)propertyTriples[i]);
                }
            }

            // Add a single issue listing all missing property names
            if (propNameList.Count > 0)
            {
                string result = "Missing Values: " + String.Join(",", propNameList.ToArray());
                this.ValidationIssues.AddIssue(level, result);
            }
        }

        /// <summary>
        /// Arguments come in pairs of property name and maximum length. A value longer than its
        /// limit is cut in place and an issue records both lengths. For example, a 55-character
        /// LastName with a limit of 50 is stored as its first 50 characters.
        /// </summary>
        internal void CheckAndTruncateStrings(ValidationIssueLevel level, params object[] propertyPairs)
        {
            for (int i = 0; i < propertyPairs.Length; i += 2)
            {
                string propName = (string)propertyPairs[i];
                int maxLength = (int)propertyPairs[i + 1];
                // A missing property reads as an empty string, so it is never truncated.
                string val = GetPropertyString(propName, "");
                if (val.Length > maxLength)
                {
                    SetProperty(propName, val.Substring(0, maxLength));
                    this.ValidationIssues.AddIssue(level,
                        String.Format("Field '{0}' Truncated from {1} to {2} characters.", propName, val.Length, maxLength));
                }
            }
        }

        /// <summary>
        /// Unlike Validate, this reads the issues already recorded without running OnValidate, and
        /// it ignores _validationDisabled.
        /// </summary>
        public virtual bool IsValid
        {
            get
            {
                return (this.ValidationIssues.Level < ValidationIssueLevel.Error);
            }
        }

        /// <summary>
        /// Validation Routine for this data - must be overridden in child class
        /// </summary>
        protected virtual void OnValidate()
        {
            throw new NotImplementedException("Method 'OnValidate' must be overridden.");
        }
    }
}
