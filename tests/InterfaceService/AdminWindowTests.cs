using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Tests.Objects;
using JalleZa.Forms;
using Xunit;

namespace GalsaNex.Tests.InterfaceService
{
    /// <summary>
    /// The service's admin window (JalleZa.exe with no argument): an instance selected in its list shows the transaction
    /// logs and the service's activity log in the instance's folder (ImportLog), which View Log File opens. The status it reads as well needs the Windows
    /// service control manager, which Mono lacks: its error box is closed. Add's Clone from another Instance copies an
    /// instance laid out as the build lays out the service's folder, and the copy holds the pharmacy's provider.
    /// </summary>
    public class AdminWindowTests
    {
        [Fact]
        public void SelectedInstanceListsItsLogFiles()
        {
            // The instance is the program's own folder, where the service's activity log goes as well.
            string instanceDir = AppDomain.CurrentDomain.BaseDirectory, transactions = Path.Combine(instanceDir, "ImportLog", "TRANSACTIONS_202612160326.log");
            Directory.CreateDirectory(Path.Combine(instanceDir, "ImportLog"));
            File.WriteAllText(transactions, "ORDER RX8001 Furosemide 20mg");
            string configFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Instances", "MultipleService.config");
            Directory.CreateDirectory(Path.GetDirectoryName(configFile));
            File.WriteAllText(configFile, "<config><ServiceList><Service><Name>LOGS</Name><InstallDir>" + instanceDir +
                "</InstallDir><CustID>6f1c2b7e-4d1a-4c55-9a0e-2d7b9b1f0a01</CustID></Service></ServiceList></config>");
            try
            {
                string listed = null;
                ObjectsDatabase.InDomain<Runner>("DortaRex.GalsaNex.Objects", runner => listed = runner.SelectFirstInstance());
                Assert.StartsWith("LOGS: ", listed);
                Assert.Contains("TRANSACTIONS_202612160326.log", listed);
                Assert.Contains("ActivityLog_" + DateTime.Now.ToString("yyyyMMdd") + ".log", listed);
            }
            finally
            {
                File.Delete(configFile);
                File.Delete(transactions);
            }
        }

        [Fact]
        public void ClonedInstanceFindsItsProvider()
        {
            string service = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "037_JalleZa", "bin",
                new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48"));
            string instances = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Instances"), source = Path.Combine(instances, "GalsaNex RX.SOURCE");
            foreach (string file in Directory.GetFiles(service, "*", SearchOption.AllDirectories).Where(f => !f.StartsWith(Path.Combine(service, "Instances"))))
                File.Copy(file, Directory.CreateDirectory(Path.GetDirectoryName(source + file.Substring(service.Length))).FullName + "/" + Path.GetFileName(file));
            File.WriteAllText(Path.Combine(instances, "MultipleService.config"), "<config><ServiceList><Service><Name>SOURCE</Name><InstallDir>" + source +
                "</InstallDir><CustID>6f1c2b7e-4d1a-4c55-9a0e-2d7b9b1f0a01</CustID></Service></ServiceList></config>");
            try
            {
                string mistyped = null, found = null, retry = null;
                // An Authorization ID a digit short, then Clone, and again under the same name: the first stopped at the service step, after its files were copied.
                ObjectsDatabase.InDomain<Runner>("DortaRex.GalsaNex.Objects", runner =>
                {
                    mistyped = runner.Clone(Path.Combine(instances, "GalsaNex RX.CLONE"), "0b6e8d3c-5f2a-4e71-8c9d-3a4b5c6d7e0");
                    found = runner.Clone(Path.Combine(instances, "GalsaNex RX.CLONE"));
                    retry = runner.Clone(Path.Combine(instances, "GalsaNex RX.CLONE"));
                });
                // Its error is shown before any file is copied (no provider in the clone's folder).
                Assert.StartsWith(": ERROR: ", mistyped);
                Assert.Equal("FileMonitorDataProvider: ERROR: The method or operation is not implemented.", found);
                Assert.Equal(found, retry);
            }
            finally
            {
                Directory.Delete(instances, true);
            }
        }

        public class Runner : MarshalByRefObject
        {
            /// <summary>Add's Clone from another Instance of the recorded instance (the error box of its service step closed), then the providers the copy holds and the last status line.</summary>
            public string Clone(string clone, string authID = "0b6e8d3c-5f2a-4e71-8c9d-3a4b5c6d7e01")
            {
                using (var form = new InstallInstance())
                using (var pick = new Timer { Interval = 200 })
                {
                    form.Show();
                    ((TextBox)Field(form, "txtName")).Text = "CLONE";
                    ((TextBox)Field(form, "txtCustID")).Text = "6f1c2b7e-4d1a-4c55-9a0e-2d7b9b1f0a01";
                    // The Authorization ID as a user types it: Tab from the Customer ID (it went to the Environment, whose PROD it overwrote).
                    form.SelectNextControl((Control)Field(form, "txtCustID"), true, true, true, true);
                    ((TextBox)form.ActiveControl).Text = authID;
                    pick.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(f =>
                    {
                        if (f is InstanceSelectionDlg) { ((ListBox)Field(f, "lstInstances")).SelectedIndex = 0; ((Button)Field(f, "btnOk")).PerformClick(); }
                        else f.Close();
                    });
                    pick.Start();
                    typeof(InstallInstance).GetMethod("btnClone_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                    return string.Join(",", DataProviderInfo.GetDataProviders(clone).Select(d => d.ClassName).Where(n => n == "FileMonitorDataProvider")) + ": " +
                        ((ListBox)Field(form, "lstStatus")).Items.Cast<string>().Last();
                }
            }

            public string SelectFirstInstance()
            {
                ActivityLog.Trace(0, "Upload scheduler started");
                using (var form = new MultServiceAdmin())
                using (var closeErrors = new Timer { Interval = 200 })
                {
                    form.Show();
                    closeErrors.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(f => f.Close());
                    closeErrors.Start();
                    var instances = (ListBox)Field(form, "lstInstances");
                    instances.SelectedIndex = 0;
                    return instances.SelectedItem + ": " + string.Join(", ", ((ListBox)Field(form, "lstLogFile")).Items.Cast<string>());
                }
            }
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }
    }
}
