/*
 * Checks whether a Sku feature's enum name appears in a user's feature strings or in a given
 * array, comparing case-insensitively under the current culture. A null array throws instead of
 * returning false.
 */
using System;
using System.Linq;

namespace GalsaNex.SkuFeatures
{
    public class SkuFeatureHelper
    {
        public static bool HasSkuFeature(IUserSkuFeatureProfile user, SkuFeature feature)
        {
            return HasSkuFeature(user.SkuFeatures, feature);
        }
        public static bool HasSkuFeature(string[] skuFeaturesArray, SkuFeature feature)
        {
            if (skuFeaturesArray == null)
            {
                throw new Exception(@"Sku Features Array unexpectedly empty");
            }
            return HasSkuFeature(skuFeaturesArray, feature.ToString());
        }
       
        private static bool HasSkuFeature(string[] skuFeaturesArray, string feature)
        {
            return skuFeaturesArray.Where(sf => sf.Equals(feature, StringComparison.CurrentCultureIgnoreCase)).Any();
        }
    }
}
