// Stand-in for NHapi (NHapi.Base): finds the model classes of an HL7 version - NHapi.Model.V25.Segment.PID
// in the assembly NHapi.Model.V25, and so on.
using System;
using System.Collections.Generic;

namespace NHapi.Base.Model
{
    internal static class ModelClasses
    {
        private static readonly Dictionary<string, Type> Found = new Dictionary<string, Type>();

        /// <summary>The class <paramref name="name"/> of kind "Segment" or "Message" for the version, or null.</summary>
        public static Type Find(string version, string kind, string name)
        {
            var model = "NHapi.Model.V" + version.Replace(".", "");
            var fullName = model + "." + kind + "." + name;
            lock (Found)
            {
                Type type;
                if (Found.TryGetValue(fullName, out type))
                    return type;
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (assembly.GetName().Name == model)
                        type = assembly.GetType(fullName);
                }
                type = type ?? Type.GetType(fullName + ", " + model);
                Found[fullName] = type;
                return type;
            }
        }
    }
}
