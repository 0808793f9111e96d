/*
 * Looks up text for one brand in a resource set named after the brand. It caches every answer per
 * key, null included, so each key reaches the resources at most once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace DortaRex.GalsaNex.Controls.Localization
{
    public class Branding
    {
        /// <summary>
        /// If creating the ResourceManager fails, the error is traced and _mgr stays null, so Get
        /// returns null for every key.
        /// </summary>
        public Branding(string brandName)
        {
            _brandName = brandName;
            try
            {
                _mgr = new System.Resources.ResourceManager("DortaRex.GalsaNex.Controls.Localization.Branding." + brandName, typeof(Strings).Assembly);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Unable to load branding: " + e.Message);
            }
            _items = new Dictionary<string, string>();
        }

        /// <summary>
        /// A key missing from the resources caches null. A MissingManifestResourceException happens
        /// before Add, so nothing is cached and the next call tries again.
        /// </summary>
        public string Get(string glossaryItem)
        {
            try
            {
                if (!_items.ContainsKey(glossaryItem))
                {
                    if (_mgr != null)
                    {
                        _items.Add(glossaryItem, _mgr.GetString(glossaryItem));
                    }
                    else
                    {
                        _items.Add(glossaryItem, null);
                    }
                }
                return _items[glossaryItem];
            }
            catch (System.Resources.MissingManifestResourceException)
            {
                return null;
            }
        }

        private string _brandName;
        private Dictionary<string, string> _items;
        private System.Resources.ResourceManager _mgr;
    }
}
