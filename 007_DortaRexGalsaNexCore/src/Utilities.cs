using System;
using System.Reflection;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// Late-bound access to an object's members by name.
    /// </summary>
    public static class Utilities
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

        /// <summary>
        /// Gets (CallType.Get) or sets (Let, Set: to args[0]) the named property, or calls the named
        /// method with args (Method), and returns the value got or the method's result.
        /// </summary>
        public static object CallByName(object target, string methodName, CallType callType, params object[] args)
        {
            if (target == null) throw new ArgumentNullException(nameof(target));
            Type type = target.GetType();
            switch (callType)
            {
                case CallType.Get:
                    return GetProperty(type, methodName).GetValue(target, null);
                case CallType.Let:
                case CallType.Set:
                    GetProperty(type, methodName).SetValue(target, args[0], null);
                    return null;
                default:
                    MethodInfo method = type.GetMethod(methodName, Members);
                    if (method == null) throw new MissingMethodException(type.FullName, methodName);
                    return method.Invoke(target, args);
            }
        }

        private static PropertyInfo GetProperty(Type type, string name)
        {
            PropertyInfo property = type.GetProperty(name, Members);
            if (property == null) throw new MissingMemberException(type.FullName, name);
            return property;
        }
    }
}
