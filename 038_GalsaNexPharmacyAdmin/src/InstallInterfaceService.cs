/*
 * Installs, configures and starts the interface Windows service for the current environment on
 * this machine, then stores this machine's name on the current pharmacy record. The constructor
 * fills the user drop-down. btnInstall_Click checks the choice, disables the inputs and runs the
 * steps in a fixed order, adding each step's progress to the status box. It calls
 * InstallServiceToWindows only when the service is not yet installed, and that method reads the
 * same selected user again. Any exception stops the remaining steps and is reported in the status
 * box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace GalsaNexPharmacyAdmin
{
    public partial class InstallInterfaceService : DortaRex.GalsaNex.Controls.BaseForms.SkinnedFormBase
    {
        public InstallInterfaceService()
        {
            InitializeComponent();

            // Each item is added as the object itself, so every entry is a UserInfo, and
            // btnInstall_Click relies on that type to look up the full User by ContactId.
            var users = DortaRex.GalsaNex.Objects.EnvironmentInfo.CurrentPharmacy.GetUserList(true).OrderBy(x => x.UserName);
            foreach (var user in users)
            {
                cboUser.Items.Add(user);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            DortaRex.GalsaNex.Objects.Business.Security.User user = null;
            // The type check guards the cast to UserInfo that follows, so a missing or unexpected
            // selection shows a message instead of throwing.
            if (cboUser.SelectedItem == null
                || cboUser.SelectedItem is DortaRex.GalsaNex.Objects.ReadOnly.UserInfo == false)
            {
                DortaRex.GalsaNex.Controls.Forms.MessageBoxOK.ShowMessageBox("Invalid Selection", "You must specify a user", this);
                return;
            }
            user = DortaRex.GalsaNex.Objects.Business.Security.User.Get(((DortaRex.GalsaNex.Objects.ReadOnly.UserInfo)cboUser.SelectedItem).ContactId);

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Disabling the button and list for the run keeps the selection fixed, which
                // matters because InstallServiceToWindows reads cboUser again.
                btnInstall.Enabled = false;
                cboUser.Enabled = false;

                string environment = DortaRex.GalsaNex.Core.AppConfig.CurrentEnvironment;

                txtStatus.Text = "Installing Service....";
                // An existing install is not redone, but the configure, start and save steps below
                // still run, so running the form again on an installed machine updates it.
                if (JalleZa.ServiceAdmin.CheckInstalled(environment, Environment.MachineName))
                {
                    txtStatus.Text += "Already Installed\r\n";
                }
                else
                {
                    // The work runs on the UI thread, so DoEvents lets the status text repaint
                    // before each blocking call.
                    Application.DoEvents();
                    InstallServiceToWindows();
                    txtStatus.Text += "Done\r\n";
                }

                txtStatus.Text += "Configuring Service....";
                Application.DoEvents();
                // The service runs under the Windows LocalSystem account, but it acts in GalsaNex
                // as the chosen user's ContactGUID. Configure runs after install so that changing
                // the login on an existing install takes effect.
                JalleZa.ServiceAdmin.Configure(environment, user.ContactGUID);
                txtStatus.Text += "Done\r\n";

                txtStatus.Text += "Starting Service....";
                Application.DoEvents();
                JalleZa.ServiceAdmin.Start(environment);
                txtStatus.Text += "Done\r\n";

                txtStatus.Text += "Saving Configuration to GalsaNex...";
                Application.DoEvents();

                var org = DortaRex.GalsaNex.Objects.Business.Base.OrganizationBase.Get<DortaRex.GalsaNex.Objects.Business.Pharmacy>(DortaRex.GalsaNex.Objects.EnvironmentInfo.CurrentPharmacy.OrganizationId);
                org.InterfaceUploadComputer = Environment.MachineName;
                // The save overwrites the pharmacy's InterfaceUploadComputer, so it holds the name
                // of whichever machine ran the install last.
                org.Save();

                txtStatus.Text += "Done\r\n";
                txtStatus.Text += "\r\nInstall Completed Successfully.";

                // The form closes itself after a pause of 2000 ms only if the service is found
                // installed at this point; otherwise it stays open and shows the status.
                if (JalleZa.ServiceAdmin.CheckInstalled(environment, Environment.MachineName))
                {
                    System.Threading.Thread.Sleep(2000);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Steps that finished before the failure are not undone. The error is added to the
                // status box and the form stays open, so the user can try again.
                txtStatus.Text += "Install Failed with Error " + ex.GetType().Name + " - " + ex.Message;
            }
            finally
            {
                this.Cursor = Cursors.Default;
                btnInstall.Enabled = true;
                cboUser.Enabled = true;
            }
        }

        private void InstallServiceToWindows()
        {
            // The service is installed to run as LocalSystem with automatic start, and it receives
            // both the organization GUID and the chosen user's ContactGUID at install time.
            DortaRex.GalsaNex.Objects.Business.Security.User user = DortaRex.GalsaNex.Objects.Business.Security.User.Get(((DortaRex.GalsaNex.Objects.ReadOnly.UserInfo)cboUser.SelectedItem).ContactId);

            JalleZa.ServiceAdmin.Install(
                    "GalsaNex Interface Service",
                    "GalsaNex Interface Upload Service",
                    DortaRex.GalsaNex.Core.AppConfig.CurrentEnvironment,
                    System.ServiceProcess.ServiceAccount.LocalSystem,
                    System.ServiceProcess.ServiceStartMode.Automatic,
                    DortaRex.GalsaNex.Objects.EnvironmentInfo.CurrentPharmacy.OrganizationGUID,
                    user.ContactGUID);
        }
    }
}
