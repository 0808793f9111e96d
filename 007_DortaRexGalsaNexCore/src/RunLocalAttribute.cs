using System;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// Marks a method to be run locally.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RunLocalAttribute : Attribute
    {
        /// <summary>
        /// A plain marker with no data. AttributeUsage allows it on methods only.
        /// </summary>
        public RunLocalAttribute() { }
    }
}
