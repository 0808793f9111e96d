/*
 * Holds one named property's values from two orders along with the merged value, and decides at
 * construction whether the two order values differ, ignoring case under the current culture.
 */
using System;

namespace DortaRex.GalsaNex.Objects.Business.MergeOrder
{
    public class DiffOrderProperty
    {
        public DiffOrderProperty(string propertyName, string order1Value, string order2Value, string mergedOrderValue)
        {
            PropertyName = propertyName;
            Order1Value = order1Value;
            Order2Value = order2Value;
            MergedOrderValue = mergedOrderValue;
            // This is computed once, and the private setters keep it fixed. Two nulls compare
            // equal, but null and "" count as different.
            IsDifferent = String.Compare(Order1Value, Order2Value, StringComparison.CurrentCultureIgnoreCase) != 0;
        }

        public string PropertyName { get; private set; }
        public string Order1Value { get; private set; }
        public string Order2Value { get; private set; }
        public string MergedOrderValue { get; private set; }
        public bool IsDifferent { get; private set; }
    }
}
