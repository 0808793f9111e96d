using System;
using System.Xml;

namespace AppUpdaterObjects.Data
{
	/// <summary>
	/// Summary description for ProductUpdate.
	/// </summary>
	public class ProductUpdate
	{
		/// <summary>
		/// All properties read and write child elements of this node directly, so changes show up
		/// in the owning document with no separate save step.
		/// </summary>
		private XmlNode _node = null;

		/// <summary>
		/// Constructor... initializes the XML for defaults
		/// </summary>
		public ProductUpdate() : this("<ProductUpdate/>")
		{
		}

		/// <summary>
		/// Constructor... initializes the XML for defaults
		/// </summary>
		public ProductUpdate(string rawXML)
		{
			// The node belongs to a new private document, so changes here never reach any other
			// document.
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(rawXML);

			_node = doc.DocumentElement;
		}

		/// <summary>
		/// Constructor... initializes based on the given Node
		/// </summary>
		public ProductUpdate(XmlNode node)
		{
			_node = node;
		}

		/// <summary>
		/// Gets/sets the Update Details for this Product Update
		/// </summary>
		public string UpdateDetails 
		{
			get { return XMLUtil.GetNodeValue(_node, "UpdateDetails", ""); }
			set { XMLUtil.SetNodeValue(_node, "UpdateDetails", value); }
		}

		/// <summary>
		/// Gets/sets the 'Required' flag for this Product Update
		/// </summary>
		public bool Required 
		{
			// Only the exact text "Y" reads as true; a missing element, an empty one or any other
			// text reads as false.
			get { return XMLUtil.GetNodeValue(_node, "Required", "N") == "Y"; }
			set { XMLUtil.SetNodeValue(_node, "Required", value ? "Y" : "N"); }
		}

		/// <summary>
		/// Gets/sets the Update Version for this Product Update
		/// </summary>
		public string UpdateVersion 
		{
			get { return XMLUtil.GetNodeValue(_node, "UpdateVersion", ""); }
			set 
			{
				XMLUtil.SetNodeValue(_node, "UpdateVersion", value);
			}
		}

		/// <summary>
		/// Gets/sets the Minimum Version for this Product Update
		/// </summary>
		public string MinimumOldVersion 
		{
			get { return XMLUtil.GetNodeValue(_node, "MinimumOldVersion", ""); }
			set 
			{
				XMLUtil.SetNodeValue(_node, "MinimumOldVersion", value); 
			}
		}

		/// <summary>
		/// Gets/sets the Release Notes URL for this Product Update
		/// </summary>
		public string ReleaseNotesURL 
		{
			get { return XMLUtil.GetNodeValue(_node, "ReleaseNotesURL", ""); }
			set { XMLUtil.SetNodeValue(_node, "ReleaseNotesURL", value); }
		}

		/// <summary>
		/// Gets/sets the Release Date/Time for this Product Update
		/// </summary>
		public DateTime ReleaseDateTime
		{
			// A missing or empty element parses as the first of January 1900, while text that
			// cannot be parsed throws.
			get { return DateTime.Parse(XMLUtil.GetNodeValue(_node, "ReleaseDateTime", "1900-01-01")); }
			// Minutes are the finest unit stored, so seconds are lost on a round trip.
			set { XMLUtil.SetNodeValue(_node, "ReleaseDateTime", value.ToString("yyyy-MM-dd HH:mm")); }
		}

		/// <summary>
		/// Gets/sets the deadline for this Product Update
		/// </summary>
		public DateTime? UpdateDeadlineDateTime
		{
			get 
			{
				DateTime dt;
				// An empty, missing or unparseable value yields null rather than an exception.
				if (DateTime.TryParse(XMLUtil.GetNodeValue(_node, "UpdateDeadlineDateTime", ""),out dt))
					return dt;
				else
					return null;
			}
			set 
			{
				// Null is stored as an empty element, which the getter reads back as null.
				XMLUtil.SetNodeValue(_node, "UpdateDeadlineDateTime", value == null ? "" : ((DateTime)value).ToString("yyyy-MM-dd HH:mm")); 
			}
		}

		/// <summary>
		/// Gets/sets the Update File URL for this Product Update
		/// </summary>
		public string UpdateFileURL
		{
			get { return XMLUtil.GetNodeValue(_node, "UpdateFileURL", ""); }
			set { XMLUtil.SetNodeValue(_node, "UpdateFileURL", value); }
		}
	

		/// <summary>
		/// Gets/sets the 'Details' for this Product Update
		/// </summary>
		public string Details
		{
			get { return XMLUtil.GetNodeValue(_node, "Details", ""); }
			set { XMLUtil.SetNodeValue(_node, "Details", value); }
		}

		/// <summary>
		/// Gets/sets the 'NewFeatures' for this Product Update
		/// </summary>
		public string NewFeatures
		{
			get { return XMLUtil.GetNodeValue(_node, "NewFeatures", ""); }
			set { XMLUtil.SetNodeValue(_node, "NewFeatures", value); }
		}

		/// <summary>
		/// Gets/sets the 'BugsFixed' for this Product Update
		/// </summary>
		public string BugsFixed
		{
			get { return XMLUtil.GetNodeValue(_node, "BugsFixed", ""); }
			set { XMLUtil.SetNodeValue(_node, "BugsFixed", value); }
		}
	}
}
