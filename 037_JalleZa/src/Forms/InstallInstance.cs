/*
 * Installs a new named service instance, either from a downloaded installer or by cloning the
 * files of an existing instance. Both button handlers first check the four text boxes, refuse a
 * name already registered in MultServiceConfig and parse the two GUIDs. They then create the
 * instance folder, put files in it, register the Windows service, and last save the configuration
 * and register the name. Each step is written to the status list through Log, which pumps messages
 * so progress shows while the work runs on the UI thread. An exception from any step lands in the
 * handler's catch, which logs it and shows its message.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects; 
using ServiceProcess = System.ServiceProcess;

using AppUpdaterObjects;
using AppUpdaterObjects.Data;
using AppUpdaterObjects.AppUpdaterServer;
using StringFormat = AppUpdaterObjects.AppUpdaterServer.StringFormat;


namespace JalleZa.Forms
{
    public partial class InstallInstance : Form
    {
        public InstallInstance()
        {
            this.InitializeComponent();

            // The environment box starts with the configured default but can be edited. Both
            // install paths pass the box's text to the service registration and to the saved
            // configuration.
            var c = new AppConfigFile();
            this.txtEnv.Text = c.DefaultEnvironment;
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing first means the list shows only the steps of this attempt.
                this.lstStatus.Items.Clear();
                // Only emptiness is checked here; a customer or auth ID that is not a valid GUID
                // throws in new Guid below and ends up in the catch, before anything is made.
                if (string.IsNullOrEmpty(this.txtName.Text)
                    || string.IsNullOrEmpty(this.txtCustID.Text)
                    || string.IsNullOrEmpty(this.txtAuthID.Text)
                    || string.IsNullOrEmpty(this.txtEnv.Text))
                {
                    MessageBox.Show("All of the text felds must be populated to use this option.",
                                    "Missing Data Entries", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    return;
                }

                var msi = new MultServiceConfig();
                // The name is checked against the registered instances, and SaveConfig adds to
                // those only as the very last step. A name whose earlier attempt failed partway is
                // therefore not blocked here, and CreateInstanceDirectory reuses its folder.
                if (msi.GetInstance(this.txtName.Text) != null)
                {
                    MessageBox.Show(
                        this,
                        $"Instance \'{this.txtName.Text}\' already exists.");

                    return;
                }

                var custID = new Guid(this.txtCustID.Text);
                var authID = new Guid(this.txtAuthID.Text);

                // Disabling the button matters because Log calls Application.DoEvents, which could
                // otherwise let a second click start another install while this one runs. The
                // finally block turns it back on for every exit path, including the early returns
                // below.
                this.Cursor = Cursors.WaitCursor;
                this.btnInstall.Enabled = false;

                this.Log("Creating instance directories...");
                var instanceDir = this.CreateInstanceDirectory(this.txtName.Text);

                this.Log("Checking for Download");
                // An empty result means the user cancelled the version choice. Otherwise the
                // download goes into the instance's Updates folder, and the returned path is the
                // file that RunInstall starts.
                var updateLoc = this.CheckAndDownloadInstall(custID, Path.Combine(instanceDir, "Updates"));
                if (string.IsNullOrEmpty(updateLoc))
                {
                    // The recursive delete removes the folder just made, Updates subfolder
                    // included, so a cancelled choice leaves no instance directory behind.
                    Directory.Delete(instanceDir, true);
                    this.lstStatus.Items.Clear();
                    return;
                }

                this.Log("Copying Files");
                this.CopyFiles(instanceDir);

                this.Log("Installing Service");
                // The installer runs before the service is registered; a timeout or a failure exit
                // code ends the install here (the installer itself is not stopped).
                this.RunInstall(updateLoc, (2 * 60));   // 2 minute timeout.                

                this.Log("Configuring Service");
                // The service is registered only after the installer has exited with code 0, so a
                // failing installer leaves no service behind.
                this.InstallService(this.txtName.Text, instanceDir, authID,
                                    this.txtEnv.Text, custID);

                this.Log("Saving Configuration to file.");
                // Saving last means the name counts as existing for the checks above only once
                // every earlier step has succeeded.
                this.SaveConfig(instanceDir, this.txtName.Text, custID, authID);

                this.Log("Done!");
            }
            catch (Exception exc)
            {
                this.Cursor = Cursors.Default;
                this.Log($"ERROR: {exc.Message}");
                MessageBox.Show(this, exc.Message, "Error Installing Service", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.btnInstall.Enabled = true;
            }
        }

        private string CreateInstanceDirectory(string instanceName)
        {
            // Instance "North" gives <ApplicationDirectory>\Instances\GalsaNex RX.North; the clone
            // path builds the same name from the selected instance.
            var instancesDir = Path.Combine(Path.Combine(AppConfig.ApplicationDirectory, "Instances"), $"GalsaNex RX.{instanceName}");
            // Creating the Updates subfolder also creates the instance folder itself, since
            // CreateDirectory makes any missing parent. A folder that already exists is reused,
            // not treated as an error.
            var updateDir = Path.Combine(instancesDir, "Updates");
            if (!Directory.Exists(updateDir))
            {
                Directory.CreateDirectory(updateDir);
            }

            return instancesDir;
        }

        /// <summary>
        /// Copies version.xml and the top-level DLLs from the application folder; version.xml
        /// replaces one that an earlier attempt left, while per-DLL failures are ignored so one
        /// locked or existing file does not stop the rest.
        /// </summary>
        private void CopyFiles(string destDir)
        {
            var sourceDir = DortaRex.GalsaNex.Core.AppConfig.ApplicationDirectory;
            var di = new DirectoryInfo(sourceDir);
            if (File.Exists(Path.Combine(sourceDir, "version.xml")))
            {
                File.Copy(Path.Combine(sourceDir, "version.xml"), Path.Combine(destDir, "version.xml"), true);
            }

            foreach (var f in di.GetFiles("*.dll"))
            {
                try
                {
                    f.CopyTo(Path.Combine(destDir, f.Name));
                }
                catch { }
            }
        }

        private string CheckAndDownloadInstall(Guid custID, string dirName)
        {
            // The monitor is pointed at the download folder and the configured update URL, with
            // the product and customer GUID, so the server answers for that customer; the current
            // version is a fixed string, not one read from files.
            var updateMonitor = new UpdateMonitor();
            var appConfig = new AppConfigFile();
            updateMonitor.ProductID = appConfig.ProductID;
            updateMonitor.LocalInstallDir = dirName;
            updateMonitor.UpdateCheckURL = appConfig.GetCustomSetting("UpdateURL", ""); 
            updateMonitor.CustomerGUID = custID;
            updateMonitor.CurrentVersion = "1.0";
            Product available = updateMonitor.GetAvailableUpdates(StringFormat.XML);
            var productUpdate = available.CurrentVersionUpdate;
            // When the organisation version differs from the current version, the user picks which
            // update to install; otherwise the current version's update is used without asking.
            // Cancelling returns an empty string, which btnInstall_Click treats as an abort.
            if (available.OrganizationVersion != available.CurrentVersion)
            {
                using (var installerDialog = new SelectInstallerDlg(available))
                {
                    if (installerDialog.ShowDialog() == DialogResult.OK)
                    {
                        productUpdate = installerDialog.SelectedProductUpdate;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
            // After the download, the local path of that update's file is returned for RunInstall
            // to start.
            updateMonitor.DownloadUpdate(productUpdate, 90);
            return updateMonitor.GetUpdateDownloadLocation(productUpdate);
        }
        private void RunInstall(string installFile, int timeoutSeconds)
        {
            var p = Process.Start(installFile);
            var limit = DateTime.Now.AddSeconds(timeoutSeconds);
            // WaitForExit takes milliseconds, so the 120 seconds passed in by btnInstall_Click
            // become 120000 ms.
            if (!p.WaitForExit(timeoutSeconds * 1000))
            {
                throw new TimeoutException("Timed out waiting for installer to finish.");
            }

            // Only exit code 0 counts as success; any other code throws, and the caller's catch
            // reports it.
            if (p.ExitCode != 0)
            {
                throw new Exception("Installer failed with exit code " + p.ExitCode + ".");
            }
        }

        private void InstallService(string instanceName, string installDir, Guid authId,
                                    string environment, Guid customerId)
        {
            // Every instance shares this service display text, and the instance name and
            // environment passed with it tell them apart. The executable is the JalleZa.exe in the
            // instance folder, run as LocalSystem with automatic start, and the customer and auth
            // GUIDs are handed to the registration.
            ServiceAdmin.Install("GalsaNex Interface Service", "Data interface service between GalsaNex and Pharmacy software database.", instanceName,
                                 environment, Path.Combine(installDir, @"JalleZa.exe"),
                                 ServiceProcess.ServiceAccount.LocalSystem,
                                 ServiceProcess.ServiceStartMode.Automatic, customerId, authId);
        }

        private void SaveConfig(string appDir, string instanceName, Guid custID, Guid authID)
        {
            // The environment is read from the text box rather than a parameter, so it matches
            // what InstallService got from the same box. The auth GUID is stored as the login user
            // GUID.
            var opCfg = new Configuration(appDir, this.txtEnv.Text, true);
            opCfg.LoginUserGuid = authID;
            opCfg.Save();

            // Adding the instance here is what lets GetInstance find the name on a later attempt
            // and what makes InstanceSelectionDlg list it as a clone source.
            var cfg = new MultServiceConfig();
            cfg.Add(instanceName, custID, appDir);
        }

        private void Log(string logEntry)
        {
            this.lstStatus.Items.Add(logEntry);
            // Selecting the last item scrolls the list to the newest entry. DoEvents then lets the
            // form repaint between the long synchronous steps, and it also handles any pending
            // clicks.
            this.lstStatus.SelectedIndex = this.lstStatus.Items.Count - 1;
            Application.DoEvents();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnClone_Click(object sender, EventArgs e)
        {
            try
            {
                this.lstStatus.Items.Clear();
                // These are the same checks as the install button: all four boxes filled, the name
                // not yet registered, and both IDs parsed as GUIDs before anything is created.
                if (string.IsNullOrEmpty(this.txtName.Text)
                    || string.IsNullOrEmpty(this.txtCustID.Text)
                    || string.IsNullOrEmpty(this.txtAuthID.Text)
                    || string.IsNullOrEmpty(this.txtEnv.Text))
                {
                    MessageBox.Show("All of the text felds must be populated to use this option.",
                                    "Missing Data Entries", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    return;
                }

                string srcDirName;
                var name = this.txtName.Text;
                var rootDir = Path.Combine(AppConfig.ApplicationDirectory, "Instances");

                var msi = new MultServiceConfig();
                if (msi.GetInstance(name) != null)
                {
                    MessageBox.Show(
                        this,
                        $"Instance \'{name}\' already exists.");

                    return;
                }

                var custID = new Guid(this.txtCustID.Text);
                var authID = new Guid(this.txtAuthID.Text);

                // Cancelling the choice returns before any folder is made. The source folder name
                // is built the same way CreateInstanceDirectory builds one.
                using (var inst = new InstanceSelectionDlg())
                {
                    if (inst.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    srcDirName = Path.Combine(rootDir, $"GalsaNex RX.{inst.SelectedName}");
                }

                this.Cursor = Cursors.WaitCursor;
                this.Log("Creating instance directories...");
                var instanceDir = this.CreateInstanceDirectory(this.txtName.Text);
                if (!Directory.Exists(instanceDir))
                {
                    Directory.CreateDirectory(instanceDir);
                }

                // If the selected instance's folder is missing, GetFiles throws and the catch
                // reports it, with the new instance folder already made.
                this.Log("Copying Files");
                // Top-level files only, replacing those an earlier attempt left; subfolders other
                // than the two language folders below are not copied.
                var files = Directory.GetFiles(srcDirName, "*.*", SearchOption.TopDirectoryOnly);
                foreach (var f in files)
                {
                    File.Copy(f, Path.Combine(instanceDir, Path.GetFileName(f)), true);
                }

                // Only the en-CA and en-GB folders are copied. CopyDir skips a folder the source
                // lacks and only logs its copy errors, so the clone carries on.
                this.CopyDir(Path.Combine(srcDirName, "en-CA"), Path.Combine(instanceDir, "en-CA"));
                this.CopyDir(Path.Combine(srcDirName, "en-GB"), Path.Combine(instanceDir, "en-GB"));

                this.Log("Configuring Service");
                // Unlike the install path, no installer is run; the service is registered straight
                // away against the copied files, with the new customer and auth IDs.
                this.InstallService(this.txtName.Text, instanceDir, authID,
                                    this.txtEnv.Text, custID);

                this.Log("Saving Configuration to file.");
                // SaveConfig runs after the copy, so whatever it writes into the new folder is not
                // overwritten by the source instance's files.
                this.SaveConfig(instanceDir, this.txtName.Text, custID, authID);

                this.Log("Done!");
            }
            catch (Exception exc)
            {
                this.Cursor = Cursors.Default;
                this.Log($"ERROR: {exc.Message}");
                MessageBox.Show(this, exc.Message, "Error Installing Service via Clone", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void CopyDir(string sourcePath, string destinationPath)
        {
            try
            {
                if (Directory.Exists(sourcePath))
                {
                    // Each destination path is made by swapping the source prefix: for example,
                    // ...\GalsaNex RX.North\en-CA\a.dll becomes ...\GalsaNex RX.South\en-CA\a.dll
                    // when cloning North into South.
                    Directory.CreateDirectory(destinationPath);

                    //Copy all the files & Replaces any files with the same name
                    foreach (var newPath in Directory.GetFiles(sourcePath, "*.*",
                        SearchOption.AllDirectories))
                        File.Copy(newPath, newPath.Replace(sourcePath, destinationPath), true);
                }
            }
            catch (Exception exc)
            {
                // Errors are logged rather than thrown, so a problem with a language folder
                // doesn't stop the clone.
                this.Log($"CopyDir Error: {exc.Message}");
            }
        }

        void edAutoFillFromPharmacyId_KeyPress(object sender, KeyPressEventArgs e)
        {
            // When the box holds text, Enter (0x0D) is marked handled and goes no further; with
            // the box empty, the key is left alone.
            if (!string.IsNullOrEmpty(edAutoFillFromPharmacyId.Text))
            {
                if (e.KeyChar == 0x0D)
                {
                    e.Handled = true;
                }
            }
        }
    }
}
