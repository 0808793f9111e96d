using System;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// A field that BeginEdit/CancelEdit leave alone.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NotUndoableAttribute : Attribute
    {
    }
}
