using System;

namespace DortaRex.GalsaNex.Core.Serialization.Mobile
{
    /// <summary>
    /// Marks a field that RegisterState leaves out; it is rebuilt after the object is read back.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NonMobileSerializedAttribute : Attribute
    {
    }
}
