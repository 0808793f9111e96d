using System;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Utils
{
    /// <summary>
    /// Type helpers for names and enum values stored as text.
    /// </summary>
    public static class Types
    {
        /// <summary>
        /// The type of an (assembly-)qualified or plain class name: first as given, then among
        /// the loaded assemblies by full name, then by class name alone. Null, or an
        /// exception when throwOnError, if none matches.
        /// </summary>
        public static Type LookupType(string typeName, bool throwOnError)
        {
            Type type = string.IsNullOrEmpty(typeName) ? null : Type.GetType(typeName, false);
            if (type == null && !string.IsNullOrEmpty(typeName))
            {
                string fullName = typeName.Split(',')[0].Trim();
                var types = AppDomain.CurrentDomain.GetAssemblies().SelectMany(GetTypes).ToList();
                type = types.FirstOrDefault(t => t.FullName == fullName)
                       ?? types.FirstOrDefault(t => t.Name == fullName.Split('.').Last());
            }
            if (type == null && throwOnError)
                throw new TypeLoadException("Type '" + typeName + "' could not be found.");
            return type;
        }

        /// <summary>
        /// The enum value named by the text (case ignored); the default for null, empty or
        /// unknown text.
        /// </summary>
        public static T GetEnumFromString<T>(string value, T defaultValue) where T : struct
        {
            T result;
            if (!string.IsNullOrWhiteSpace(value) && Enum.TryParse(value.Trim(), true, out result) && Enum.IsDefined(typeof(T), result))
                return result;
            return defaultValue;
        }

        public static bool IsNullableType(Type type)
        {
            return type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);
        }

        private static Type[] GetTypes(System.Reflection.Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (System.Reflection.ReflectionTypeLoadException ex) { return ex.Types.Where(t => t != null).ToArray(); }
        }
    }
}
