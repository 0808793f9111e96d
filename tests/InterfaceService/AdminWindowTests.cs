using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalsaNex.Tests.Objects;
using JalleZa.Forms;
using Xunit;

namespace GalsaNex.Tests.InterfaceService
{
    /// <summary>
    /// The service's admin window (JalleZa.exe with no argument): an instance selected in its list shows the transaction
    /// logs of the instance's folder (ImportLog), which View Log File opens. The status it reads as well needs the Windows
    /// service control manager, which Mono lacks: its error box is closed.
    /// </summary>
    public class AdminWindowTests
    {
        [Fact]
        public void SelectedInstanceListsItsLogFiles()
        {
            string instanceDir = Path.Combine(Path.GetTempPath(), "instance-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(instanceDir, "ImportLog"));
            File.WriteAllText(Path.Combine(instanceDir, "ImportLog", "TRANSACTIONS_202612160326.log"), "ORDER RX8001 Furosemide 20mg");
            string configFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Instances", "MultipleService.config");
            Directory.CreateDirectory(Path.GetDirectoryName(configFile));
            File.WriteAllText(configFile, "<config><ServiceList><Service><Name>LOGS</Name><InstallDir>" + instanceDir +
                "</InstallDir><CustID>6f1c2b7e-4d1a-4c55-9a0e-2d7b9b1f0a01</CustID></Service></ServiceList></config>");
            try
            {
                string listed = null;
                ObjectsDatabase.InDomain<Runner>("DortaRex.GalsaNex.Objects", runner => listed = runner.SelectFirstInstance());
                Assert.Equal("LOGS: TRANSACTIONS_202612160326.log", listed);
            }
            finally
            {
                File.Delete(configFile);
                Directory.Delete(instanceDir, true);
            }
        }

        public class Runner : MarshalByRefObject
        {
            public string SelectFirstInstance()
            {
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
