/*
 * Returns localized UI strings by name from the Strings resource set. It falls back to the
 * caller's default text under en-US, when the name is missing, or when the resource set cannot be
 * found.
 */
using System.Threading;

namespace DortaRex.GalsaNex.Controls.Localization
{
    public class Strings
    {
        private static System.Resources.ResourceManager _stringManager;

        /// <summary>
        /// Under LCID 1033 the resources are never read. Elsewhere, a name with no entry returns
        /// defaultValue through the null check.
        /// </summary>
        public static string Get(string stringName, string defaultValue)
        {
            try
            {
                if (Thread.CurrentThread.CurrentCulture.LCID == 1033)
                {
                    // EN-US
                    return defaultValue;
                }
                return (StringResourceMgr.GetString(stringName, Thread.CurrentThread.CurrentCulture) ?? defaultValue);
            }
            catch (System.Resources.MissingManifestResourceException)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Created on first use; it reads from the same assembly as Glossary and Branding.
        /// </summary>
        private static System.Resources.ResourceManager StringResourceMgr
        {
            get
            {
                if (_stringManager == null)
                {
                    _stringManager = new System.Resources.ResourceManager("DortaRex.GalsaNex.Controls.Localization.Strings", typeof(Strings).Assembly);
                }
                return _stringManager;
            }
        }
    }
}
