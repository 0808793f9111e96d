/*
 * Registers the service with Windows at install time. The installer framework finds this class
 * through RunInstaller(true) and applies the account and start settings below.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;

namespace JalleZa
{
    [RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components = null;
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
        private System.ServiceProcess.ServiceInstaller serviceInstaller1;

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a NetworkService account, automatic start and the same name that InterfaceService
        /// sets.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
            serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.NetworkService;  //using local system doesn't support TCP port connections, causes net access issues.
            serviceProcessInstaller1.Password = null;
            serviceProcessInstaller1.Username = null;
            this.serviceInstaller1.DisplayName = "GalsaNex Interface Service";
            this.serviceInstaller1.ServiceName = "GalsaNex Interface Service";
            this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
                this.serviceProcessInstaller1,
                this.serviceInstaller1});
        }
    }
}
