/*
 * A Dictionary subclass with no members of its own; MobileFormatter reaches it through IDictionary
 * and writes its keys and values as two parallel lists.
 */
using System;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Core.Serialization.Mobile
{
    /// <summary>
    /// A dictionary whose entries the MobileFormatter writes and reads.
    /// </summary>
    [Serializable]
    public class MobileDictionary<K, V> : Dictionary<K, V>
    {
        public MobileDictionary() { }

        public MobileDictionary(IDictionary<K, V> dictionary) : base(dictionary) { }

        /// <summary>
        /// Lets BinaryFormatter rebuild the dictionary through the ISerializable constructor of
        /// Dictionary, which a derived class must pass on.
        /// </summary>
        protected MobileDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
