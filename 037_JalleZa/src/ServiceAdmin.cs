/*
 * Installs, removes, starts, stops and queries Windows services, one per instance, all named
 * `ServiceName_InstanceID`. The executable path comes from the running assembly, found once in the
 * static constructor, and it also decides the base service name. `Install` registers the service
 * and then edits its registry entry: it appends the environment to `ImagePath` and stores
 * `CustomerId` and `AuthId`. `Configuration.RecoverConfigFile` later reads these values back.
 * `Configure` writes the login GUID into the environment's settings file.
 */
using GalsaNex.Pharmacy.DataInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;

namespace JalleZa
{
    public class ServiceAdmin
    {
        private static string _installServiceExe;
        static ServiceAdmin()
        {
            _installServiceExe = Assembly.GetExecutingAssembly().GetName().CodeBase;
            if (_installServiceExe.StartsWith("file:///"))
            {
                _installServiceExe = _installServiceExe.Replace("file:///", "");
            }
        }

        public static void Install(string DisplayName, string Description, string InstanceID, ServiceAccount Account, ServiceStartMode StartMode, Guid customerId, Guid contactGuid)
        {
            // Uses the instance ID as the environment and the current assembly as the executable.
            Install(DisplayName, Description, InstanceID, InstanceID, _installServiceExe, Account, StartMode, customerId, contactGuid);
        }

        public static void Install(string DisplayName, string Description, string InstanceID, string environment, string exeName, ServiceAccount Account, ServiceStartMode StartMode, Guid customerId, Guid contactGuid)
        {
            ServiceProcessInstaller processInstaller = new ServiceProcessInstaller();
            processInstaller.Account = Account;

            ServiceInstaller serviceInstaller = new ServiceInstaller();
            InstallContext Context = new InstallContext();

            // set the service file name
            if ((exeName != null) && (exeName.Length > 0))
            {
                // `FullName` gives an absolute path for the `/assemblypath` install parameter. The
                // environment is passed as a second parameter.
                FileInfo fi = new FileInfo(exeName);

                string assemblyPathArg = string.Format(@"/assemblypath={0}", fi.FullName);
                string[] parms = new string[] { assemblyPathArg, environment };

                Context = new InstallContext("", parms);
            }

            serviceInstaller.Context = Context;

            // Display name and description are suffixed with the instance ID. For example, "Svc"
            // and "TEST" give "Svc - TEST".
            serviceInstaller.DisplayName = string.Format("{0} - {1}", DisplayName, InstanceID);
            serviceInstaller.Description = string.Format("{0} - {1}", Description, InstanceID);
            // This uses the same format as `GetServiceInstanceName`, which is how `Start`, `Stop`,
            // `GetStatus`, `CheckInstalled` and `Uninstall` find the service later.
            serviceInstaller.ServiceName = string.Format("{0}_{1}", ServiceName, InstanceID);
            serviceInstaller.StartType = StartMode;
            // The parent process installer supplies the service account.
            serviceInstaller.Parent = processInstaller;
            serviceInstaller.ServicesDependedOn = new string[] { };

            IDictionary savedState = new ListDictionary();
            serviceInstaller.Install(savedState);

            // Due to a bug in ServiceInstaller, the '-location' that you pass in will
            // be ignored.  Instead, we must modify the registry ourselves.
            using (Microsoft.Win32.RegistryKey servicesKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format(@"SYSTEM\CurrentControlSet\Services\{0}_{1}", ServiceName, InstanceID), true))
            {
                try
                {
                    object imagePathObj = servicesKey.GetValue("ImagePath");
                    // Appends the environment as the last space-separated token.
                    // `RecoverConfigFile` reads the text after the last space, so an environment
                    // containing spaces would be read back only in part.
                    string imagepath = imagePathObj + " " + environment;
                    servicesKey.SetValue("ImagePath", imagepath);
                    // The GUIDs are stored here; `RecoverConfigFile` later reads `AuthId` back
                    // with `ToString` to use as `LoginId`.
                    servicesKey.SetValue("CustomerId", customerId);
                    servicesKey.SetValue("AuthId", contactGuid);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static void Uninstall(string InstanceID)
        {
            ServiceInstaller ClientService = new ServiceInstaller();
            InstallContext Context = new InstallContext(@"c:\install.log", null);
            ClientService.Context = Context;
            // Built with the same name format as `Install`, so only this instance's service is
            // removed.
            ClientService.ServiceName = GetServiceInstanceName(InstanceID);
            ClientService.Uninstall(null);
        }

        public static string ServiceName
        {
            get
            {
                // The base name depends on whether the executable path contains "MedManagement".
                // This is a different test from the file-name prefix check in
                // `Configuration.RecoverConfigFile`.
                if (!_installServiceExe.Contains("MedManagement"))
                {
                    return "GalsaNex_SERVICE";
                }
                else
                {
                    return "Med Management Service";
                }

            }
        }

        private static string GetServiceInstanceName(string instance)
        {
            return string.Format("{0}_{1}", ServiceName, instance);
        }

        public static void Start(string InstanceID)
        {
            Start(InstanceID, Environment.MachineName);
        }

        public static void Start(string InstanceID, string computerName)
        {
            Start(InstanceID, InstanceID, computerName);
        }

        public static void Start(string InstanceID, string environment, string computerName)
        {
            using (ServiceController ctrl = new ServiceController(GetServiceInstanceName(InstanceID), computerName))
            {
                // A non-empty environment is passed as the service's start argument. An empty one
                // starts the service with no arguments.
                if (!string.IsNullOrEmpty(environment))
                {
                    ctrl.Start(new string[] { environment });
                }
                else
                {
                    ctrl.Start();
                }
            }
        }

        public static void Stop(string InstanceID)
        {
            Stop(InstanceID, Environment.MachineName);
        }

        public static void Stop(string InstanceID, string computerName)
        {
            using (ServiceController ctrl = new ServiceController(GetServiceInstanceName(InstanceID), computerName))
                ctrl.Stop();
        }

        public static ServiceControllerStatus GetStatus(string InstanceID, string computerName)
        {
            using (ServiceController ctrl = new ServiceController(GetServiceInstanceName(InstanceID), computerName))
                return ctrl.Status;
        }

        public static bool CheckInstalled(string InstanceID, string computerName)
        {
            // Lists every service on the computer and compares names exactly with `==`. It returns
            // true at the first match.
            foreach (ServiceController ctrl in ServiceController.GetServices(computerName))
            {
                if (ctrl.ServiceName == GetServiceInstanceName(InstanceID))
                {
                    return true;
                }
            }
            return false;

        }

        public static void Configure(string InstanceID, Guid LoginUserGuid)
        {
            // Passing true creates the file or the `Environment` node if either is missing. The
            // constructor may already save once when it adds the node.
            Configuration cfg = new Configuration(InstanceID, true);
            cfg.LoginUserGuid = LoginUserGuid;
            cfg.Save();
        }

    }
}
