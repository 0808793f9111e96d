using System;

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// Numbers start at 1, so a default 0 is not a valid feature type.
    /// </summary>
    public enum CustomFeatureType {WindowsForm = 1, UserControl = 2}

    public interface ICustomFeature
    {
        /// <summary>
        /// A unique display name to use for this feature
        /// </summary>
        string Name { get;}

        /// <summary>
        /// A string to be used as a tooltip for additional details
        /// </summary>
        string Description { get;}


        /// <summary>
        /// Type of custom feature supported by this class
        /// </summary>
        CustomFeatureType FeatureType { get;}

        /// <summary>
        /// Instantiates the FeatureType form or panel
        /// </summary>
        /// <returns></returns>
        object CreateUI();
        
    }
}
