#region Using statements

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business;

#endregion

namespace GalsaNex.Pharmacy.DataInterface
{
    /// <summary>
    /// Contains static methods for querying for Data Providers, or loading an enumerated data provider
    /// </summary>
    public class DataProviderInfo
    {
        // File name of the assembly/dll of the data provider
        string _namespace, _fileName, _className, _version;

        // List of interface types supported by this data provider
        System.Type[] _interfaceTypes;

        // Master list of all the data provider types, enumerated once, and kept for future queries
        private static List<DataProviderInfo> _allProviders;
        /// <summary>
        /// Built lazily on first use; the property is not locked, so the first access from two
        /// threads can race.
        /// </summary>
        private static Dictionary<string, string> _friendlyNames;

        // Obsolete interface assemblies that are removed from the provider directories
        private static string[] _obsoleteInterfaces = new string[] {
                               "GalsaNex.Pharmacy.DataProvider.HL7.Rescot.dll"};

        /// <summary>
        /// Constructor for the DataProviderInfo instance
        /// </summary>
        /// <param name="fileName">File name for the assembly/dll for this data provider</param>
        public DataProviderInfo(string fileName, string nsName, string className, string version, Type[] interfaces)
        {

            this._fileName = fileName;
            this._namespace = nsName;
            this._className = className;
            this._version = version;
            this._interfaceTypes = interfaces;
            // Forces the name table to be built when the first provider is created.
            var formalNameCount = FriendlyNames.Count;
        }

        public static Dictionary<string, string> FriendlyNames
        {
            get
            {
                if (_friendlyNames == null)
                {
                    _friendlyNames = new Dictionary<string, string>();
                    // hardcoded 'pretty names' for providers, the format below is 
                    // CLASS NAME -> pretty name
                    _friendlyNames.Add("BootsUKDataProvider", "Boots (UK)");
                    _friendlyNames.Add("ColumbusDataProvider", "Columbus");
                    _friendlyNames.Add("DocuTrackReorderProvider", "DocuTrack");
                    _friendlyNames.Add("FileMonitorDataProvider", "File Monitor");
                    _friendlyNames.Add("FileReorderProvider", "File Writer");
                    _friendlyNames.Add("FrameworkDataProvider", "Framework LTC (Scheduled)");
                    _friendlyNames.Add("FrameworkHL7DataProvider", "Framework LTC (HL7)");
                    _friendlyNames.Add("ZENVORIADataProvider", "ZENVORIA");
                    _friendlyNames.Add("ZenvoriaRxGensysDataProvider", "ZENVORIA RxGENSYS");
                    _friendlyNames.Add("HL7FileMonitorDataProvider", "HL7 File Monitor");
                    _friendlyNames.Add("KrollDataProvider", "Kroll Interface (Scheduled)");
                    _friendlyNames.Add("McKessonDataProvider", "McKesson Barcode Packaging");
                    _friendlyNames.Add("MOTDataProvider", "Medicine On Time");
                    _friendlyNames.Add("RalvotiaEventDataProvider", "Ralvotia");
                    _friendlyNames.Add("EldetraHL7DataProvider", "Eldetra");
                    // Both keys and display names must stay unique for GetClassName to map names
                    // back one to one.
                    _friendlyNames.Add("EldetraDataProvider", "Eldetra HL7-2.5 Provider");
                    _friendlyNames.Add("PharmMgrDataProvider", "Pharmacy Manager (UK)");
                    _friendlyNames.Add("PharmMgrFtpProvider", "Pharmacy Manager FTP (UK)");
                    _friendlyNames.Add("PharmaServHL7DataProvider", "PharmaServ by McKesson");
                    _friendlyNames.Add("AlnoRelDataProvider", "AlnoRel");
                    _friendlyNames.Add("GalsaNexHL7DataProvider", "GalsaNex Standard HL7");
                    _friendlyNames.Add("QS1DataProvider", "QS/1 File-based");
                    _friendlyNames.Add("QS1HL7DataProvider", "QS/1 HL7");
                    _friendlyNames.Add("ReportWriterProvider", "Report File Writer");
                    _friendlyNames.Add("RNA_IxtaVioDataProvider", "RNA/IxtaVio");
                    _friendlyNames.Add("RNAHL7DataProvider", "RNA HL7");
                    _friendlyNames.Add("RX30HL7DataProvider", "RX-30");
                    _friendlyNames.Add("RxKeyDataProvider", "RxKey by KeyCentrix");
                }
                return _friendlyNames;
            }
        }
        /// <summary>
        /// Returns the short class name for specified friendly name (i.e. used for GetProviderByClassName)
        /// </summary>
        /// <param name="friendlyName">Friendly name to find provider class name</param>
        /// <returns>Class name that matches the specified friendly name</returns>
        public static string GetClassName(string friendlyName)
        {
            foreach (var kvp in FriendlyNames)
            {
                // Matching ignores case; an unknown name is returned as is, so a class name passed
                // in also works.
                if (kvp.Value.Equals(friendlyName, StringComparison.CurrentCultureIgnoreCase)) return kvp.Key;

            }
            return friendlyName;
        }

        /// <summary>
        /// Returns the friendly provider name (or just the class name) for the specified provider class name
        /// </summary>
        /// <param name="className">Short class name</param>
        /// <returns>Friendly/Long name for specified class name</returns>
        public static string GetFriendlyName(string className)
        {
            return (FriendlyNames.ContainsKey(className)) ? FriendlyNames[className] : className;
        }


        #region Properties

        /// <summary>
        /// Data provider filename/assembly name
        /// </summary>
        public string FileName { get { return this._fileName; } }
        public string Namespace { get { return this._namespace; } }
        public string ClassName { get { return this._className; } }
        public string FriendlyName { get { return DataProviderInfo.GetFriendlyName(this._className); } }
        public string FullClassName { get { return this.Namespace + "." + this.ClassName; } }

        public string Version { get { return this._version; } }


        #endregion

        public bool SupportsType(Type t)
        {
            return Array.IndexOf(this._interfaceTypes, t) >= 0;
        }

        public override string ToString()
        {
            return GetFriendlyName(this.ClassName);
        }

        public static T LoadProvider<T>(string fileName, string classFullName)
        {

            // Returns null or throws an invalid cast when the class isn't found or doesn't
            // implement T.
            return (T)Assembly.LoadFrom(fileName).CreateInstance(classFullName);
        }

        public static T LoadProvider<T>(string className) where T : class
        {
            foreach (DataProviderInfo d in DataProviderInfo.GetDataProviders())
            {
                // Matches on the short class name only, so the first provider found with that name
                // wins.
                if (d.ClassName == className) return DataProviderInfo.LoadProvider<T>(d.FileName, d.FullClassName);
            }

            return null;
        }

        /// <summary>
        /// Returns a list of data providers that support a specified interface type
        /// </summary>
        /// <param name="ifType">Interface type to filter by</param>
        /// <returns>Array of all data providers that support the specified interface type</returns>
        public static DataProviderInfo[] GetProvidersByType(Type ifType, Type excludeType, string includeTypeName)
        {
            List<DataProviderInfo> retProviders = new List<DataProviderInfo>();

            foreach (DataProviderInfo d in DataProviderInfo.GetDataProviders())
            {
                if (d.SupportsType(ifType))
                {
                    if (excludeType != null)
                    {

                        // A provider supporting the excluded type is still listed when it is the
                        // one named by includeTypeName, e.g. the one already selected.
                        if (d.ClassName == includeTypeName || !d.SupportsType(excludeType))
                        {
                            retProviders.Add(d);
                        }

                    }
                    else
                    {
                        retProviders.Add(d);
                    }
                }
            }
            return retProviders.ToArray();
        }

        /// <summary>
        /// Returns a list of all data provider types in the same directory as the caller's assembly
        /// </summary>
        /// <returns>Array of all DataProviderInfo found</returns>
        /// <remarks>
        /// Providers are found by assemblyname=*.DataProvider.*.dll
        /// They must have a class that implements GalsaNex.Pharmacy.DataInterface.ICoreProvider
        /// </remarks>
        public static DataProviderInfo[] GetDataProviders()
        {
            // Providers are searched beside the host program, not beside this library.
            Assembly currentAssembly = Assembly.GetEntryAssembly();

            // If this code is executed from a test, Assembly.GetEntryAssembly will be null, in that case use the executing assembly
            if (currentAssembly == null)
            {
                currentAssembly = Assembly.GetExecutingAssembly();
            }

            FileInfo callingDllFile = new FileInfo(currentAssembly.Location);

            return GetDataProviders(callingDllFile.DirectoryName);
        }

        public static void RemoveUnsupportedInterfaces(string sourceDir)
        {
            if (Directory.Exists(sourceDir))
            {
                // Obsolete files are deleted from the folder and its direct subfolders only, not
                // deeper.
                foreach (string f in Directory.GetFiles(sourceDir, @"*.DataProvider.*.dll"))
                {
                    if (_obsoleteInterfaces.Contains(Path.GetFileName(f)))
                    {
                        File.Delete(f);
                    }
                }
                foreach (string subDir in Directory.GetDirectories(sourceDir))
                {
                    foreach (string f in Directory.GetFiles(subDir, @"*.DataProvider.*.dll"))
                    {
                        if (_obsoleteInterfaces.Contains(Path.GetFileName(f)))
                        {
                            File.Delete(f);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Returns a list of all data provider types in the specified directory
        /// </summary>
        /// <param name="sourceDir">Directory to enumerate all assemblies in searching for data providers</param>
        /// <returns>Array of all DataProviderInfo found</returns>
        /// <remarks>
        /// Providers are found by assemblyname=*.DataProvider.*.dll
        /// They must have a class that implements GalsaNex.Pharmacy.DataInterface.ICoreProvider
        /// </remarks>
        public static DataProviderInfo[] GetDataProviders(string sourceDir)
        {
            // The list is cached after the first non-empty scan; later calls with a different
            // folder get the cached result, and an empty result triggers a rescan each time.
            if (DataProviderInfo._allProviders == null || DataProviderInfo._allProviders.Count == 0)
            {

                SortedList<string, DataProviderInfo> providerSet = new SortedList<string, DataProviderInfo>();
                if (Directory.Exists(sourceDir))
                {
                    // Obsolete assemblies are deleted before loading so they can't be picked up as
                    // providers.
                    RemoveUnsupportedInterfaces(sourceDir);
                    foreach (string f in Directory.GetFiles(sourceDir, @"*.DataProvider.*.dll"))
                    {
                        foreach (DataProviderInfo d in GetDataProvidersFromFile(f))
                        {
                            // The first assembly found with a given class name wins, and the top
                            // folder is scanned before subfolders.
                            if (!providerSet.ContainsKey(d.ClassName))
                            {
                                providerSet.Add(d.ClassName, d);
                            }

                        }
                    }
                    foreach (string subDir in Directory.GetDirectories(sourceDir))
                    {
                        foreach (string f in Directory.GetFiles(subDir, @"*.DataProvider.*.dll"))
                        {
                            foreach (DataProviderInfo d in GetDataProvidersFromFile(f))
                            {
                                if (!providerSet.ContainsKey(d.ClassName))
                                {
                                    providerSet.Add(d.ClassName, d);
                                }
                            }
                        }
                    }
                }

                // The SortedList keys order providers by class name.
                DataProviderInfo._allProviders = new List<DataProviderInfo>(providerSet.Values);
            }
            return DataProviderInfo._allProviders.ToArray();
        }


        /// <summary>
        /// Returns a list of all data providers found in the specified file
        /// </summary>
        /// <param name="file">File name containing one or more data providers</param>
        /// <returns>Array of all data providers found in the assembly</returns>
        public static DataProviderInfo[] GetDataProvidersFromFile(string file)
        {
            List<DataProviderInfo> retProviders = new List<DataProviderInfo>();
            try
            {
                // Load the assembly at runtime
                Assembly asm = Assembly.LoadFrom(file);

                // Once loaded, enumerate all classes and find all data providers
                Type[] asmTypes = null;
                try
                {
                    asmTypes = asm.GetTypes();
                }
                catch (ReflectionTypeLoadException typeLoadEx)
                {
                    ActivityLog.Trace(0, "Error in getting types for filename " + file + ":");
                    foreach (Exception loaderEx in typeLoadEx.LoaderExceptions)
                    {
                        ActivityLog.Trace(0, "\t" + loaderEx.Message);
                    }
                    // Rethrows after logging so the outer catch skips the whole assembly.
                    throw;
                }
                catch (Exception ex)
                {
                    ActivityLog.Trace(0, "Error in getting types for filename " + file + ": " + ex.Message);
                    throw;
                }
                foreach (Type t in asmTypes)
                {
                    if (t.IsInterface || t.IsAbstract) continue;

                    Type[] interfaces = t.GetInterfaces();
                    bool isProvider = false;
                    List<Type> asmInterfaces = new List<Type>();
                    foreach (Type iface in interfaces)
                    {
                        if (iface == typeof(GalsaNex.Pharmacy.DataInterface.ICoreProvider))
                        {
                            isProvider = true;

                            // A ProviderAttribute with IsProvider false excludes a class that
                            // implements ICoreProvider.
                            foreach (ProviderAttribute providerAttribute in t.GetCustomAttributes(false).OfType<ProviderAttribute>().Where(a => !a.IsProvider))
                            {
                                isProvider = false;
                            }

                        }
                        // All interfaces are recorded, not only ICoreProvider, so SupportsType can
                        // filter by any of them.
                        asmInterfaces.Add(iface);
                    }
                    if (isProvider)
                    {
                        string version = ProviderUtils.GetAssemblyVersion(asm);
                        DataProviderInfo dpi = new DataProviderInfo(file, t.Namespace, t.Name, version, asmInterfaces.ToArray());
                        retProviders.Add(dpi);
                    }
                }
            }
            catch
            {
                //something went wrong while loading an assembly, move on to next assembly (need to allow scanning for
                // custom providers in any directory of a ReorderPlus module)
            }
            return retProviders.ToArray();
        }

        /// <summary>
        /// Returns the distinct names of all available data providers
        /// </summary>
        /// <returns>Dictionary of data provider's class name to data provider's friendly name</returns>
        public static Dictionary<string, string> GetDataProviderNames()
        {
            Dictionary<string, string> names = new Dictionary<string, string>();
            try
            {
                DataProviderInfo[] providers = DataProviderInfo.GetProvidersByType(typeof(IDataProvider), null, null);

                foreach (DataProviderInfo d in providers)
                {
                    // Add throws on a duplicate class name, and the empty catch then returns a
                    // partial dictionary.
                    names.Add(d.ClassName, d.FriendlyName);
                }
            }
            catch
            {
            }
            return names;
        }

        /// <summary>
        /// Returns a dictionary of supports methods of the specified provider in the context of UI functions (use, i.e. for drop downs)
        /// </summary>
        /// <param name="provider">Upload data provider to check</param>
        /// <returns>Dictionary of supported upload methods and their display titles</returns>
        public static Dictionary<UploadMethods, string> GetSupportedMethods(IUploadDataProvider provider)
        {
            Dictionary<UploadMethods, string> uiMethods = GetUploadMethodTitles();
            Dictionary<UploadMethods, string> retMethods = new Dictionary<UploadMethods, string>();

            foreach (UploadMethods method in uiMethods.Keys)
            {
                // Entries follow the order of the title table, so each provider lists only the
                // methods it supports, in that order.
                if (provider.SupportsMethod(method)) retMethods.Add(method, uiMethods[method]);
            }

            return retMethods;
        }

        public static Dictionary<UploadMethods, string> GetUploadMethodTitles()
        {
            Dictionary<UploadMethods, string> providerMethodUIDisplayNames = new Dictionary<UploadMethods, string>
            {
                {UploadMethods.Reorder, "Reorders"},
                {UploadMethods.Admit, "Patient Admits"},
                {UploadMethods.Discharge, "Patient Discharges"},
                {UploadMethods.PatientLeave, "Patient Leave"},
                {UploadMethods.PatientReturn, "Patient Return"},
                {UploadMethods.NewManual, "New Orders"},
                {UploadMethods.DcImported, "DC Orders"},
                {UploadMethods.SchedChangeImported, "Schedule Changes"},
                {UploadMethods.RejectedNewImported, "Rejected NEW Orders"},
                {UploadMethods.RejectedDcImported, "Rejected DC Orders"},
                {UploadMethods.OrderChangeImported, "Order Data Changes"},
                {UploadMethods.PatientDataChange, "Patient Data Changes"},
                {UploadMethods.RedFlaggedOrder, "Red-Flagged Orders"},
                {UploadMethods.OrderRequest, "Requested Orders"},
                {UploadMethods.PackageBarCode, "Packaging Barcodes"}
            };
            return providerMethodUIDisplayNames;
        }

        public static Dictionary<ImportSettings.PatientFields, string> GetFilterPatientFields()
        {

            Dictionary<ImportSettings.PatientFields, string> names = new Dictionary<ImportSettings.PatientFields, string>
                {
                    {ImportSettings.PatientFields.FirstName, "First Name"},
                    {ImportSettings.PatientFields.LastName, "Last Name"},
                    {ImportSettings.PatientFields.DOB, "DOB"},
                    {ImportSettings.PatientFields.Room, "Room"},
                    {ImportSettings.PatientFields.Allergies, "Allergies"},
                    {ImportSettings.PatientFields.Diagnoses, "Diagnoses"},
                    {ImportSettings.PatientFields.Diet, "Diet"},
                    {ImportSettings.PatientFields.Physician, "Physician"},
                    {ImportSettings.PatientFields.Gender, "Gender"},
                    {ImportSettings.PatientFields.NursingStation, "Cart/Trolley/Nursing Station"}
                };

            return names;
        }
        public static Dictionary<ImportSettings.OrderFields, string> GetFilterOrderFields()
        {

            Dictionary<ImportSettings.OrderFields, string> names = new Dictionary<ImportSettings.OrderFields, string>
                {
                    {ImportSettings.OrderFields.SelfAdmin, "Self-Admin"},
                    {ImportSettings.OrderFields.Controlled, "Controlled"},
                    {ImportSettings.OrderFields.SlidingScale, "Sliding Scale"},
                    {ImportSettings.OrderFields.Site, "Record Site"},
                    {ImportSettings.OrderFields.Instructions, "Instructions"},
                    {ImportSettings.OrderFields.Prescriber, "Prescriber"},
                    {ImportSettings.OrderFields.Diagnosis, "Diagnosis"},
                };

            return names;
        }

        /// <summary>
        /// Returns the data provider configuration attributes for the configuration component (config panel read data data provider attributes)
        /// </summary>
        /// <param name="fileName">Data provider filename to analyze</param>
        /// <returns>Array of data provider attributes (empty if no provider configuration attributes exist)</returns>
        
        public static ProviderPropertyAttribute[] GetDataProviderConfigAttributes(string fileName)
        {
            List<ProviderPropertyAttribute> attrs = new List<ProviderPropertyAttribute>();
            try
            {
                Assembly asm = Assembly.LoadFrom(fileName);

                Type[] asmTypes = asm.GetTypes();
                foreach (Type t in asmTypes)
                {
                    if (t.IsInterface || t.IsAbstract) continue;

                    Type[] interfaces = t.GetInterfaces();
                    bool isProvider = false;
                    foreach (Type iface in interfaces)
                    {
                        if (iface == typeof(GalsaNex.Pharmacy.DataInterface.ICoreProvider))
                        {
                            isProvider = true;
                            foreach (ProviderAttribute providerAttribute in t.GetCustomAttributes(false).OfType<ProviderAttribute>().Where(a => !a.IsProvider))
                            {
                                isProvider = false;
                            }
                        }
                    }
                    if (isProvider)
                    {
                        // Only public members are scanned, since GetMembers without flags returns
                        // public ones.
                        foreach (MemberInfo mi in t.GetMembers())
                        {
                            // Look for Custom Attribute for config parameters
                            ProviderPropertyAttribute ppa = (ProviderPropertyAttribute)Attribute.GetCustomAttribute(mi,
                                                                                                       typeof(
                                                                                                           ProviderPropertyAttribute));

                            // If attribute exists add to attributes list
                            if (ppa != null)
                            {
                                attrs.Add(ppa);
                            }
                        }
                    }
                }
            }
            catch
            {
                // do nothing, this is a request for valid providers,if this assembly doesn't have any then it's not a provider
            }
            return attrs.ToArray();
        }

        /// <summary>
        /// Returns the set of data provider configuration attributes for a specific data provider
        /// </summary>
        /// <param name="provider">Data provider to load attributes for</param>
        /// <returns>Enumerable list of config attributes for specified provider instance</returns>
        public static ProviderPropertyAttribute[] GetDataProviderConfigAttributes(IDataProvider provider)
        {
            List<ProviderPropertyAttribute> attrs = new List<ProviderPropertyAttribute>();
            Type t = provider.GetType();
            try
            {
                foreach (MemberInfo mi in t.GetMembers())
                {
                    // Look for Custom Attribute for config parameters
                    ProviderPropertyAttribute ppa = (ProviderPropertyAttribute)Attribute.GetCustomAttribute(mi,
                                                                                               typeof(
                                                                                                   ProviderPropertyAttribute));

                    // If attribute exists add to attributes list
                    if (ppa != null)
                    {
                        attrs.Add(ppa);
                    }
                }
            }
            catch
            {
                // do nothing, this is a request for valid providers,if this assembly doesn't have any then it's not a provider
            }
            return attrs.ToArray();
        }
    }
}
