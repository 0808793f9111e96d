/*
 * Marker on SecurityRight members, read by SecurityInfo.IsViewRight through reflection.
 */
using System;

namespace GalsaNex.Security
{
    [AttributeUsage(AttributeTargets.Field)]
    internal class ViewRightAttribute : Attribute
    {
    }
}
