namespace GalsaNex.SkuFeatures
{
    /// <summary>
    /// Provides access to the product types that a user can access. Normal administrators always have
    /// access to all features regardless of product, otherwise this list indicates what if any features
    /// exist beyond the expected baseline.
    /// </summary>
    public interface IUserSkuFeatureProfile
    {
        /// <summary>
        /// Feature names as strings. Nothing shown ties them to SkuFeature values.
        /// </summary>
        string[] SkuFeatures { get; }
    }
}
