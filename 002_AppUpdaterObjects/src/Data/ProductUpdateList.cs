using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

namespace AppUpdaterObjects.Data
{
	/// <summary>
	/// Entries are kept sorted by parsed version, so index order and enumeration order run from
	/// lowest to highest version.
	/// </summary>
	public class ProductUpdateList : IEnumerable<ProductUpdate>
	{
		private XmlNode _node = null;
		/// <summary>
		/// Versions must be unique; a second entry with an equal version makes Add throw.
		/// </summary>
		private SortedList<Version, ProductUpdate> _list = new SortedList<Version, ProductUpdate>();

		internal ProductUpdateList(XmlNode node)
		{
			_node = node;

			// Read all the ProductUpdates
			foreach (XmlNode productUpdateNode in _node.SelectNodes("ProductUpdate"))
			{
				AddChildToList(new ProductUpdate(productUpdateNode));
			}
		}

		/// <summary>
		/// Adds a new ProductUpdate
		/// </summary>
		public ProductUpdate AddNew(string updateVersion)
		{
			// The XML element is appended before the version is parsed, so a bad or duplicate
			// version throws but leaves the new element in the document.
			ProductUpdate newItem = new ProductUpdate(XMLUtil.AppendChildNode(_node, "ProductUpdate"));
			newItem.UpdateVersion = updateVersion;

			AddChildToList(newItem);

			return newItem;
		}

		private void AddChildToList(ProductUpdate newItem)
		{
			// An empty UpdateVersion, or one with fewer than two parts, makes the Version
			// constructor throw.
			_list.Add(new Version(newItem.UpdateVersion), newItem);
		}

		/// <summary>
		/// Retrieves the ProductUpdate in the list
		/// </summary>
		public ProductUpdate this[int i]
		{
			// Index zero is the lowest version, not the first element in document order.
			get { return _list.Values[i]; }
		}

		/// <summary>
		/// Retrieves the ProductUpdate in the list that matches the given version
		/// </summary>
		public ProductUpdate this[string version]
		{
			get
			{
				Version lookupVersion = new Version(version);
				// Lookup compares parsed versions, so "1.2" and "1.2.0" are different keys, and a
				// missing version throws KeyNotFoundException.
				return _list[lookupVersion];
			}
		}

		public int Count
		{
			get { return _list.Count; }
		}

		#region IEnumerable Members

		public IEnumerator<ProductUpdate> GetEnumerator()
		{
			foreach (ProductUpdate pu in _list.Values)
			{
				// return all the updates in the list
				yield return pu;
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			foreach (ProductUpdate pu in _list.Values)
			{
				// return all the updates in the list
				yield return pu;
			}
		}

		#endregion
	}
}
