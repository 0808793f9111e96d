using System;
using System.Xml;

namespace AppUpdaterObjects.Data
{
	/// <summary>
	/// Summary description for Product.
	/// </summary>
	public class Product
	{
		private XmlNode _node = null;
		/// <summary>
		/// Built on first access to Updates and then cached, so ProductUpdate elements added to the
		/// XML directly afterwards are not seen.
		/// </summary>
		private ProductUpdateList _updates = null;

		/// <summary>
		/// Constructor... initializes the XML for defaults
		/// </summary>
		public Product() : this("<Product/>")
		{
		}

		/// <summary>
		/// Constructor... initializes the XML for defaults
		/// </summary>
		public Product(string rawXML)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(rawXML);

			_node = doc.DocumentElement;
		}

		/// <summary>
		/// Constructor... initializes based on the given Node
		/// </summary>
		public Product(XmlNode node)
		{
			_node = node;
		}


		/// <summary>
		/// Gets/sets the Product ID
		/// </summary>
		public string ProductID
		{
			get { return XMLUtil.GetNodeValue(_node, "ProductID", ""); }
			set { XMLUtil.SetNodeValue(_node, "ProductID", value); }
		}

		/// <summary>
		/// Gets/sets the Install URL for the product
		/// </summary>
		public string InstallURL
		{
			get { return XMLUtil.GetNodeValue(_node, "InstallURL", ""); }
			set { XMLUtil.SetNodeValue(_node, "InstallURL", value); }
		}

		/// <summary>
		/// Gets/sets the minimum client version requitement for the product... We don't want them to upgrade below this because we'll no longer support those versions.
		/// </summary>
		public string MinimumVersion
		{
			get { return XMLUtil.GetNodeValue(_node, "MinimumVersion", ""); }
			set { XMLUtil.SetNodeValue(_node, "MinimumVersion", value); }
		}

		/// <summary>
		/// Gets/sets the Current Client version for the product... The current publicly released version.
		/// </summary>
		public string CurrentVersion
		{
			get { return XMLUtil.GetNodeValue(_node, "CurrentVersion", ""); }
			set { XMLUtil.SetNodeValue(_node, "CurrentVersion", value); }
		}

		/// <summary>
		/// Gets/sets the organization version for the product... Keeps everyone on the same version if the organization is not ready for an upgrade.
		/// Replaces CurrentVersion so they can still manually run a later version though and assist with any testing they need to do.
		/// </summary>
		public string OrganizationVersion
		{
			get { return XMLUtil.GetNodeValue(_node, "OrganizationVersion", ""); }
			set { XMLUtil.SetNodeValue(_node, "OrganizationVersion", value); }
		}

		/// <summary>
		/// Gets/sets the stable client version for the product... If for some reason the organization version is causing death, this version
		/// can be used as a last resort to get the user a stable version.  This version should never change unless the users have been confirmed
		/// to be up to date and having no issues with this version.
		/// </summary>
		public string StableVersion
		{
			get { return XMLUtil.GetNodeValue(_node, "StableVersion", ""); }
			set { XMLUtil.SetNodeValue(_node, "StableVersion", value); }
		}

		/// <summary>
		/// Gets/sets the Dynamic Release Notes URL
		/// </summary>
		public string DynamicReleaseNotesURL
		{
			get { return XMLUtil.GetNodeValue(_node, "DynamicReleaseNotesURL", ""); }
			set { XMLUtil.SetNodeValue(_node, "DynamicReleaseNotesURL", value); }
		}

		/// <summary>
		/// Gets/sets the Root fragment of the URL for all update files for this product.
		/// </summary>
		public string UpdateRootURL
		{
			get { return XMLUtil.GetNodeValue(_node, "UpdateRootURL", ""); }
			set { XMLUtil.SetNodeValue(_node, "UpdateRootURL", value); }
		}

		/// <summary>
		/// Gets/sets the pretty name used in the UI
		/// </summary>
		public string ProductName
		{
			get { return XMLUtil.GetNodeValue(_node, "ProductName", ""); }
			set { XMLUtil.SetNodeValue(_node, "ProductName", value); }
		}

		/// <summary>
		/// Gets the ProductUpdate for the Current client version
		/// </summary>
		public ProductUpdate CurrentVersionUpdate
		{
			get
			{
				foreach (ProductUpdate pu in Updates)
				{
					// This is a plain string comparison, unlike the Version comparisons elsewhere,
					// so "2.0" does not match "2.0.0".
					if (pu.UpdateVersion == CurrentVersion)
						return pu;
				}

				return null;
			}
		}

		/// <summary>
		/// Adds the StableProductUpdate element only when it is missing, so calling it again is
		/// harmless.
		/// </summary>
		public void CreateStableVersion()
		{
			XmlNode _newNode = _node.SelectSingleNode("StableProductUpdate");

			if (_newNode != null)
				return;
			else
				XMLUtil.AppendChildNode(_node, "StableProductUpdate");
		}

		/// <summary>
		/// Gets the ProductUpdate for the Stable version
		/// </summary>
		public ProductUpdate StableVersionUpdate
		{
			get
			{
				XmlNode _updateNode = _node.SelectSingleNode("StableProductUpdate");

				if (_updateNode != null)
					return new ProductUpdate(_updateNode);
				else
					return null;
			}
		}

		public bool RequiredUpdateExistsForVersion(string clientVersion)
		{
			// CurrentVersion and clientVersion must both parse as versions or this throws.
			System.Version currentVersion = new System.Version(CurrentVersion);
			System.Version clientVersionObj = new System.Version(clientVersion);


			// A client already on CurrentVersion never needs a required update.
			if (currentVersion != clientVersionObj)
			{
				foreach (ProductUpdate update in Updates)
				{
					// Any required entry other than the client's own version counts, even an older
					// one, so a client on 1.5 with a required 1.0 entry returns true.
					if (new System.Version(update.UpdateVersion) != clientVersionObj)
					{
						// If this Product Update differs from the client version and is flagged as 'Required' then return true
						if (update.Required)
							return true;
					}
				}
			}

			return false;
		}

		public bool OptionalUpdateExistsForVersion(string existingClientVersion, bool allowManageProgramUpgrades = false)
		{
			System.Version currentVersion = new System.Version(CurrentVersion);
			System.Version existingClientVersionObj = new System.Version(existingClientVersion);
			// OrganizationVersion must be set, because an empty value throws here even when
			// allowManageProgramUpgrades is true.
			System.Version newClientVersionObj = new System.Version(OrganizationVersion);

			//if they are already at the correct version don't redownload
			if (newClientVersionObj == existingClientVersionObj && !allowManageProgramUpgrades) 
				return false;

			// Example: with Current 3.0, Organization 2.0 and client 3.0, the third clause is
			// true, so the optional entries are still checked.
			if (currentVersion != existingClientVersionObj || allowManageProgramUpgrades || (!allowManageProgramUpgrades && existingClientVersionObj > newClientVersionObj))
			{
				foreach (ProductUpdate update in Updates)
				{
					if (new System.Version(update.UpdateVersion) != existingClientVersionObj)
					{
						// If this Product Update differs from the client version and is not flagged as 'Required' then return true
						if (!update.Required)
							return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// gets the ProductUpdate list from the node... If the list does not exist, it creates it (this would be for a new thing).
		/// </summary>
		public ProductUpdateList Updates
		{
			get 
			{
				if (_updates == null)
				{
					XmlNode updateListNode = _node.SelectSingleNode("ProductUpdateList");
					// Reading Updates on a product with no list adds an empty ProductUpdateList
					// element, which then appears in ToString.
					_updates = new ProductUpdateList(updateListNode != null ? updateListNode : XMLUtil.AppendChildNode(_node, "ProductUpdateList"));
				}

				return _updates;
			}
		}

		/// <summary>
		/// Overrides the default ToString Method to return the actual XML Content
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Returns only this node's XML, not the whole owning document.
			return _node.OuterXml;
		}
	}
}
