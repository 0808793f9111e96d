using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using GalsaNex.Tests.Main;
using GalsaNex.Tests.Objects;
using JalleZa.Forms;
using Xunit;

namespace GalsaNex.Tests.Updates
{
    /// <summary>
    /// The programs' updates from the update server stand-in, each program asking it as its own version.xml and
    /// settings name it (their address pointed at the stand-in's port): 005's Help > Check for Updates offers the newer
    /// version of its own product; 037's admin window installs an instance of the interface service, downloading and
    /// running its installer, up to the Windows service step (Mono has no service control manager).
    /// </summary>
    public class UpdateTests : IDisposable
    {
        private readonly string _updates = Path.Combine(Path.GetTempPath(), "updates-" + Guid.NewGuid().ToString("N"));
        private readonly UpdateServer.UpdateServer _server;
        private readonly string _currentDirectory = Environment.CurrentDirectory;

        /// <summary>The update folder: GalsaNex 1.0.0.0 and the interface service 2.0.0.0, whose installer marks that it ran.</summary>
        public UpdateTests()
        {
            Directory.CreateDirectory(Path.Combine(_updates, "GalsaNex", "1.0.0.0"));
            Directory.CreateDirectory(Path.Combine(_updates, "GalsaNexInterfaceService", "2.0.0.0"));
            CompilerResults installer = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(_updates, "GalsaNexInterfaceService", "2.0.0.0", "JalleZaSetup.exe") },
                "class Setup { static void Main() { System.IO.File.WriteAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"installed\"), \"\"); } }");
            Assert.Empty(installer.Errors);
            File.Copy(installer.PathToAssembly, Path.Combine(_updates, "GalsaNex", "1.0.0.0", "GalsaNexSetup.exe"));
            _server = new UpdateServer.UpdateServer(_updates);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _currentDirectory;
            _server.Dispose();
            Directory.Delete(_updates, true);
        }

        [Fact]
        public void CheckForUpdatesOffersTheNewerVersionOfTheProgram()
        {
            // The program finds its version.xml in its folder.
            Environment.CurrentDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DortaRex.GalsaNex");

            Assert.Equal("True GalsaNex 0.0.0.0 -> 1.0.0.0",
                ProgramStartTests.InProgram<CheckForUpdates>(check => check.Run(new Uri(_server.Url).Port)));
        }

        [Fact]
        public void InstallingAnInstanceDownloadsAndRunsItsInstallerUpToTheService()
        {
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(_updates, "JalleZa")).FullName;
            XDocument version = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JalleZa", "version.xml"));
            XElement url = version.Root.Element("UpdateURL");
            url.Value = new UriBuilder(url.Value) { Port = new Uri(_server.Url).Port }.Uri.ToString();
            version.Save("version.xml");
            string name = "Test" + Guid.NewGuid().ToString("N");
            string instance = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Instances", "GalsaNex RX." + name);
            try
            {
                string mistyped = null, status = null, retry = null;
                // An Authorization ID a digit short, then Install, and again under the same name: the first stopped at the service step, after its files were copied.
                ObjectsDatabase.InDomain<InstallRunner>("DortaRex.GalsaNex.Objects", runner =>
                    { mistyped = runner.Install(name, "0b6e8d3c-5f2a-4e71-8c9d-3a4b5c6d7e0"); status = runner.Install(name); retry = runner.Install(name); });

                // Its error is shown before any step (no folder made, no installer run).
                Assert.StartsWith("ERROR: ", mistyped);

                Assert.Equal("Creating instance directories...|Checking for Download|Copying Files|Installing Service|Configuring Service|" +
                    "ERROR: The method or operation is not implemented.|True", status);
                Assert.Equal(status, retry);
                Assert.Equal(File.ReadAllBytes(Path.Combine(_updates, "GalsaNexInterfaceService", "2.0.0.0", "JalleZaSetup.exe")),
                    File.ReadAllBytes(Path.Combine(instance, "Updates", "JalleZaSetup.exe")));
                Assert.True(File.Exists(Path.Combine(instance, "Updates", "installed")), "the installer did not run");
                Assert.True(File.Exists(Path.Combine(instance, "version.xml")));
            }
            finally
            {
                if (Directory.Exists(instance)) Directory.Delete(Path.GetDirectoryName(instance), true);
            }
        }

        /// <summary>Upgrade's and Clone's dialogs hold their last row (Start service after update complete; Ok and Cancel).</summary>
        [Fact]
        public void UpgradeAndCloneDialogsShowTheirLastRow()
        {
            string shown = null;
            ObjectsDatabase.InDomain<DialogRunner>("DortaRex.GalsaNex.Objects", runner => shown = runner.Run());
            Assert.Equal("True True", shown);
        }

        public class DialogRunner : MarshalByRefObject
        {
            public string Run()
            {
                using (var update = new UpdateInstance())
                using (var select = new InstanceSelectionDlg())
                {
                    update.Show();
                    select.Show();
                    return update.ClientRectangle.Contains(((CheckBox)Field(update, "chkRestartService")).Bounds) + " " + select.ClientRectangle.Contains(((Button)Field(select, "btnCancel")).Bounds);
                }
            }
        }

        /// <summary>
        /// Help > Check for Updates as the nurse signed in: the update control set up as MainForm.SetupAutoUpdate sets it
        /// (the product of version.xml, the update server of the program's settings), then its check, which shows the
        /// upgrade window with the version it offers.
        /// </summary>
        public class CheckForUpdates : MarshalByRefObject
        {
            public string Run(int port)
            {
                IPrincipal outside = Thread.CurrentPrincipal;
                try
                {
                    UserPrincipal.Login("nurse", "Nurse#2024", null, null, 20, true);
                    var control = new AutoUpdateControl { AppName = "GalsaNex" };
                    control.LoadDefaults(true);
                    control.CustomerGUID = EnvironmentInfo.CurrentOrganization.OrganizationGUID;
                    control.UpdateServerUrl = new UriBuilder(EnvironmentInfo.ReportSettings.UpdatesUrl) { Port = port }.Uri.ToString();
                    // The program's version, as EnvironmentInfo reads it of the program it runs in.
                    control.CurrentVersion = Assembly.Load("DortaRex.GalsaNex").GetName().Version.ToString();
                    control.CheckNowForUpdates(true);
                    using (AppUpdateForm form = Application.OpenForms.OfType<AppUpdateForm>().Single())
                        return EnvironmentInfo.AppUpdatesEnabled + " " + control.ProductID + " " + Text(form, "lblCurrentVersion") + " -> " + Text(form, "lblUpdatedVersion");
                }
                finally
                {
                    Thread.CurrentPrincipal = outside;
                }
            }
        }

        /// <summary>
        /// The admin window's Add: an instance's name, customer and authorization ids, then Install; the error box its
        /// service step shows is closed.
        /// </summary>
        public class InstallRunner : MarshalByRefObject
        {
            public string Install(string name, string authID = "0b6e8d3c-5f2a-4e71-8c9d-3a4b5c6d7e01")
            {
                using (var form = new InstallInstance())
                using (var closeErrors = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    form.Show();
                    ((TextBox)Field(form, "txtName")).Text = name;
                    ((TextBox)Field(form, "txtCustID")).Text = "6f1c2b7e-4d1a-4c55-9a0e-2d7b9b1f0a01";
                    ((TextBox)Field(form, "txtAuthID")).Text = authID;
                    closeErrors.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(f => f.Close());
                    closeErrors.Start();
                    typeof(InstallInstance).GetMethod("btnInstall_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                    // Close stands inside the dialog (Mono took the title for none while ControlBox was off and cut 23 pixels).
                    return string.Join("|", ((ListBox)Field(form, "lstStatus")).Items.Cast<string>()) + "|" + form.ClientRectangle.Contains(((Button)Field(form, "btnClose")).Bounds);
                }
            }
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static string Text(Form form, string label)
        {
            return ((Label)Field(form, label)).Text;
        }
    }
}
