/*
 * Keeps a typed list of data items in step with the child elements of one XML list node. The
 * constructors wrap existing children through OnCreateObject, which each subclass overrides to
 * build its own item type. Add and Remove change both the XML and the in-memory list, while
 * CreateNew builds an element in the list's document without attaching it. Items are found by
 * position or by Key. Sort reorders only the in-memory list, by a string or int property, through
 * DataItemComparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Collections;
using DortaRex.GalsaNex.Objects.Utils;

namespace GalsaNex.Pharmacy.DataInterface
{
    public class DataListBase<T> : System.Collections.ReadOnlyCollectionBase, IEnumerable<T> where T : DataItemBase
    {
        protected XmlNode _listNode;
        protected string _childNodeName;
        /// <summary>
        /// When a subclass sets this, Add refuses an item whose Key already appears in the list.
        /// </summary>
        protected bool _requireUniqueKey = false;

        protected DataListBase(XmlNode listNode, string childNodeName)
        {
            this._childNodeName = childNodeName;
            this._listNode = listNode;

            // Add the children of this XML to the list
            XmlNodeList nodeList = listNode.SelectNodes(_childNodeName);
            foreach (XmlNode node in nodeList)
            {
                // OnCreateObject is virtual and runs here from the base constructor, so an
                // override must not rely on fields that the subclass constructor sets.
                this.InnerList.Add(this.OnCreateObject(node));
            }
        }

        protected DataListBase(string childNodeName)
        {
            this._childNodeName = childNodeName;

            XmlDocument tempDoc = new XmlDocument();
            // With no source XML, the list gets its own document whose root is the child name plus
            // "List", e.g. "Patient" gives <PatientList/>.
            tempDoc.LoadXml("<" + _childNodeName + "List/>");
            this._listNode = tempDoc.DocumentElement;
        }

        /// <summary>
        /// This form sets neither _listNode nor _childNodeName, so Add, CreateNew and ToXMLString
        /// need a list built by one of the other constructors.
        /// </summary>
        protected DataListBase(XmlNodeList nodeList)
        {
            foreach (XmlNode node in nodeList)
            {
                this.InnerList.Add(this.OnCreateObject(node));
            }
        }

        protected virtual T OnCreateObject(XmlNode node)
        {
            throw new NotImplementedException("Method 'OnCreateObject' must be overridden.");
        }

        public T this[int index]
        {
            get
            {
                return (T)InnerList[index];
            }
        }

        public T this[string key]
        {
            get
            {
                // Linear search by Key that returns the first match or null; when duplicates are
                // allowed, later items with the same key are never returned.
                foreach (T item in InnerList)
                {
                    if (item.Key == key)
                        return item;
                }
                return null;
            }
        }

        public virtual T Add(T newItem)
        {
            if (_requireUniqueKey)
            {
                // Unique key is required - make sure the item doesn't already exist.
                if (this[newItem.Key] != null)
                {
                    throw new InformationalException(String.Format("Cannot add item '{0}' because it is already defined.", newItem.Key));
                }
            }

            try
            {
                // AppendChild throws when the node belongs to a different XmlDocument, which sends
                // control to the import path below.
                _listNode.AppendChild(newItem.Node);
            }
            catch
            {
                // After an import the list holds a new item built on the imported node, and that
                // item is the one returned.
                XmlNode importedNode = _listNode.OwnerDocument.ImportNode(newItem.Node, true);
                _listNode.AppendChild(importedNode);
                newItem = this.OnCreateObject(importedNode);
            }

            // The item joins the list before it is validated, so it stays in the list even when
            // Validate returns false.
            this.InnerList.Add(newItem);
            newItem.Validate();
            return newItem;
        }

        public T CreateNew()
        {
            // The new element belongs to the list's document but is not attached to anything;
            // passing the returned item to Add appends it.
            XmlNode newNode = _listNode.OwnerDocument.CreateElement(_childNodeName);
            return this.OnCreateObject(newNode);
        }

        public void Remove(T remItem)
        {
            // Only remove the item if it's been added to this list
            if (InnerList.Contains(remItem))
            {
                // The element is removed from whatever parent it has, which after Add is
                // _listNode.
                remItem.Node.ParentNode.RemoveChild(remItem.Node);

                InnerList.Remove(remItem);
            }
        }

        /// <summary>
        /// Hides the non-generic enumerator, so foreach over this type yields T without a cast.
        /// </summary>
        public new IEnumerator<T> GetEnumerator()
        {
            return InnerList.Cast<T>().GetEnumerator();
        }

        public bool Contains(T item)
        {
            return InnerList.Contains(item);
        }

        public string ToXMLString()
        {
            return _listNode.OuterXml;
        }

        /// <summary>
        /// Only InnerList is reordered; the child elements keep their order, so ToXMLString does
        /// not reflect the sort.
        /// </summary>
        public void Sort(string propertyName)
        {
            this.InnerList.Sort(new DataItemComparer<T>(propertyName));
        }
    }

    /// <summary>
    /// Compares two items by reading one public property through reflection; the constructor
    /// accepts only string, int and int? properties.
    /// </summary>
    class DataItemComparer<T> : IComparer
    {
        private System.Reflection.PropertyInfo _propInfo;

        internal DataItemComparer(string propertyName)
        {
            _propInfo = typeof(T).GetProperty(propertyName);
            if (_propInfo.PropertyType != typeof(string) && _propInfo.PropertyType != typeof(int) && _propInfo.PropertyType != typeof(Nullable<int>))
            {
                throw new NotSupportedException("Only properties of type 'string' and 'int' are supported for sorting.");
            }
        }

        public int Compare(object x, object y)
        {
            if (_propInfo != null)
            {
                object valueX = _propInfo.GetValue(x, null);
                object valueY = _propInfo.GetValue(y, null);

                if (valueX == null || valueY == null)
                {
                    // Nulls sort first: null against a value gives -1, a value against null gives
                    // 1, and two nulls are equal.
                    return valueX == null ? (valueY == null ? 0 : -1) : 1;
                }

                if (valueX is string && valueY is string)
                {
                    // String.CompareTo orders by the current culture.
                    return ((string)valueX).CompareTo((string)valueY);
                }
                else if (valueX is int && valueY is int)
                {
                    return ((int)valueX).CompareTo((int)valueY);
                }
                else if (valueX is Nullable<int> && valueY is Nullable<int>)
                {
                    // A nullable int that holds a value boxes as a plain int and is caught by the
                    // branch before; a null boxes as null and is ordered before any value above.
                    return ((int)((Nullable<int>)valueX).Value).CompareTo(((Nullable<int>)valueY).Value);
                }
            }
            // Values of differing types compare as equal.
            return 0;
        }
    }
}
