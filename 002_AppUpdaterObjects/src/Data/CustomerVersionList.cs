using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using System.Xml.XPath;

namespace AppUpdaterObjects.Data
{
    /// <summary>
    /// Custom list for easier management of the updates an individual customer
    /// may have installed.
    /// </summary>
    public class CustomerVersionList : IEnumerable<CustomerVersion>
    {
        XmlNode _node;
        // We will store the Customer Versions in a sorted list for easier access
        SortedList<Version, CustomerVersion> _list = new SortedList<Version, CustomerVersion>();
        /// <summary>
        /// Wraps a CustomerVersions node. Entries are kept sorted by version in memory while the
        /// XML children stay in document order.
        /// </summary>
        internal CustomerVersionList(XmlNode node)
        {
            _node = node;

            // Select all of the CustomerVersion nodes under this CustomerVersions node
            // and add them to our sorted list
            foreach (XmlNode childNode in _node.SelectNodes("CustomerVersion"))
            {
                // Entries are ordered by numeric Version comparison, so "1.10" sorts after "1.9".
                // A duplicate version throws ArgumentException, and a null or badly formed version
                // string throws while parsing, so loading stops at the first such node.
                AddChildToList(new Data.CustomerVersion(childNode));
            }
        }


        /// <summary>
        /// Add a new Customer Version to our list.
        /// </summary>
        public CustomerVersion AddNew(string updateVersion)
        {
            // The child node is appended and UpdateVersion is written before AddChildToList parses
            // the key, so a duplicate or malformed version throws after the node is appended; the
            // node is then removed again before the exception is passed on.
            XmlNode childNode = XMLUtil.AppendChildNode(_node, "CustomerVersion");
            CustomerVersion newItem = new CustomerVersion(childNode);
            try
            {
                newItem.UpdateVersion = updateVersion;
                AddChildToList(newItem);
            }
            catch
            {
                _node.RemoveChild(childNode);
                throw;
            }
            return newItem;
        }
        /// <summary>
        /// This private function is used both when creating a new CustomerVersion
        /// and when loading up a collection from the provided XmlNode's children
        /// so that we only have one line to update if we need to change the indexing.
        /// </summary>
        private void AddChildToList(CustomerVersion newItem)
        {
            // The Version class implements IComparable so we do not need to
            // define any custom compare to get sorting to work properly.
            _list.Add(new Version(newItem.UpdateVersion), newItem);
        }
        #region IEnumerable<CustomerVersion> Members

        /// <summary>
        /// Used to get a CustomerVersion by index position
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public CustomerVersion this[int i]
        {
            get
            {
                // Position follows ascending version order, not document order. Valid range is 0
                // to Count - 1; anything else throws ArgumentOutOfRangeException.
                return _list.Values[i];
            }
        }
        /// <summary>
        /// The total number of versions this customer has installed.
        /// </summary>
        public int Count
        {
            get
            {
                return _list.Count;
            }
        }
        /// <summary>
        /// Used to get an enumerated list of all our customer versions.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<CustomerVersion> GetEnumerator()
        {
            // Calling AddNew while this loop is running throws InvalidOperationException on the
            // next step.
            foreach (CustomerVersion customerVersion in _list.Values)
            {
                yield return customerVersion;
            }
        }

        #endregion
        #region IEnumerable Members

        /// <summary>
        /// This is a required function to implement the IEnumerable interface.
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (CustomerVersion customerVersion in _list.Values)
            {
                yield return customerVersion;
            }
        }
        #endregion
    }
}
