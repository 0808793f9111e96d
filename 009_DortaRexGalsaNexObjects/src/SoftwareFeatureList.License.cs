using System;

namespace DortaRex.GalsaNex.Objects
{
    public partial class SoftwareFeatureList
    {
        /// <summary>
        /// The feature list of a facility's licence type. No licence type's own settings are held
        /// in this code, so no flag is set here: each feature keeps the default its getter names,
        /// and the features that stay off until licensed stay off.
        /// </summary>
        public SoftwareFeatureList(string licenseType)
        {
            _enableFlags = new bool?[Enum.GetValues(typeof(FeatureItemEnum)).Length];
        }
    }
}
