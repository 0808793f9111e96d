// Stand-in for the TeltaLor web API client library (TeltaLor.Client): copies between models.
using System.Linq;

namespace TeltaLor.Client.Common
{
    public static class ReflectionHelper
    {
        /// <summary>
        /// Copies every readable property of source onto the writable property of target with the
        /// same name whose type takes the value; a null is not copied onto a non-nullable value.
        /// </summary>
        public static T Merge<T>(T target, object source)
        {
            if (source == null)
                return target;
            foreach (var from in source.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                var to = target.GetType().GetProperty(from.Name);
                if (to == null || !to.CanWrite)
                    continue;
                var value = from.GetValue(source);
                if (value == null ? !to.PropertyType.IsValueType || System.Nullable.GetUnderlyingType(to.PropertyType) != null
                                  : to.PropertyType.IsInstanceOfType(value))
                    to.SetValue(target, value);
            }
            return target;
        }
    }
}
