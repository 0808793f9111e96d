using System;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Core.Serialization.Mobile
{
    /// <summary>
    /// A list whose items the MobileFormatter writes and reads.
    /// </summary>
    [Serializable]
    public class MobileList<T> : List<T>
    {
        public MobileList() { }

        public MobileList(IEnumerable<T> collection) : base(collection) { }
    }
}
