/*
 * Reads the product version from the file of the first loaded assembly whose full name contains
 * TeltaLor.Client; WebApiClient sends this string as its ClientVersion.
 */
using System;
using System.Linq;

namespace GalsaNex.CSMIntegration.Utils
{
    public class AssemblyVersions
    {
        public static string GetCSMClientVersion()
        {
            // Returned unchanged when no TeltaLor.Client assembly is loaded or reading its file
            // version fails.
            string defaultVersion = "1.0.0";

            try
            {
                var loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();

                // Any assembly whose full name contains the text matches, and the first one in
                // GetAssemblies order wins.
                var bbClientAssembly = loadedAssemblies.FirstOrDefault(asseblyName => asseblyName.FullName.Contains("TeltaLor.Client"));

                if(bbClientAssembly != null)
                    defaultVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(bbClientAssembly.Location).ProductVersion;
            }
               catch(Exception) { } 
            
            

            return defaultVersion;
        }
    }
}
