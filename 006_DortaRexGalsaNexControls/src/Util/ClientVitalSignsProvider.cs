using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// Keeps one shared vital-signs provider, built from the cached vital signs of the current
    /// facility.
    /// </summary>
    public class ClientVitalSignsProvider : VitalSignsProviderBase
    {
        private ClientVitalSignsProvider() : base(DataCache.GetVitalSigns(EnvironmentInfo.CurrentFacility)) { }

        private static ClientVitalSignsProvider _instance = null;

        public static ClientVitalSignsProvider Instance
        {
            get
            {
                // Created on first access, so the facility in effect at that moment decides which
                // vital signs it holds.
                return _instance ?? (_instance = new ClientVitalSignsProvider());
            }
        }

        /// <summary>
        /// The next Instance access builds a new provider, picking up the cache and current
        /// facility at that time.
        /// </summary>
        public static void Reset()
        {
            _instance = null;
        }
    }

}
